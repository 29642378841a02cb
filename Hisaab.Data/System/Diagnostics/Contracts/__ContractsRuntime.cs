/*
 * Runtime support for the contract checks. Requires reports a failed precondition through
 * ContractHelper and then always throws, building an exception of the requested type by
 * reflection. Ensures hands a failed postcondition to ReportFailure, which triggers a failure only
 * when a display message comes back. DEBUG is defined so that the Debug.Assert in Requires is
 * compiled in.
 */
#define DEBUG

/* System.Diagnostics.Contracts.__ContractsRuntime
 *    Performs the runtime checks for preconditions and postconditions and reports
 *    failures through System.Diagnostics.Contracts.Internal.ContractHelper.
 */

using System.Runtime.ConstrainedExecution;
using System.Reflection;
using System.Runtime.Versioning;

namespace System.Diagnostics.Contracts {
  static class __ContractsRuntime {
    #region InterfaceBinding
    [DebuggerNonUserCode]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
    internal static void Requires<TException>(bool condition, string msg, string conditionTxt) where TException : Exception {
      if (!condition) {
        String displayMessage = System.Diagnostics.Contracts.Internal.ContractHelper.RaiseContractFailedEvent(
            ContractFailureKind.Precondition, msg, conditionTxt, null);
        // Asserts only when a display message was returned, using that message as the assert text.
        Debug.Assert(displayMessage == null, displayMessage);
        Exception exception = null;
        Type exceptionType = typeof(TException);

        if (exception == null) {
          // ArgumentNullException's two-string constructor takes (paramName, message), while
          // others take the message first, so the first parameter's name decides the argument
          // order. For example, Requires<ArgumentNullException> passes msg as paramName and
          // displayMessage as the message.
          ConstructorInfo construct = exceptionType.GetConstructor(new Type[] { typeof(string), typeof(string) });
          if (construct != null) {
            if (construct.GetParameters()[0].Name == "paramName")
              exception = construct.Invoke(new object[] { msg /*paramName*/, displayMessage }) as Exception;
            else
              exception = construct.Invoke(new object[] { displayMessage, msg }) as Exception;
          }
          else {
            // If there is no two-string constructor, the type's single-string constructor is tried
            // next and receives only the display message.
            construct = exceptionType.GetConstructor(new Type[] { typeof(string) });
            if (construct != null)
              exception = construct.Invoke(new object[] { displayMessage }) as Exception;
          }
        }
        // If neither constructor exists, an ArgumentException is thrown instead, with msg in its
        // paramName slot.
        if (exception == null)
          throw new ArgumentException(displayMessage, msg);
        else
          throw exception;
      }
    }

    internal static void ReportFailure(ContractFailureKind kind, String msg, String conditionTxt, Exception inner) 
    {
      String displayMessage = System.Diagnostics.Contracts.Internal.ContractHelper.RaiseContractFailedEvent(
          kind, msg, conditionTxt, inner);
      // A null message means nothing is left to report, so the call returns without triggering a
      // failure.
      if (displayMessage == null)
        return;
      System.Diagnostics.Contracts.Internal.ContractHelper.TriggerFailure(kind, displayMessage, msg, conditionTxt, inner);
    }

    #endregion

    [DebuggerNonUserCode]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
    internal static void Ensures(bool condition, String msg, String conditionTxt) 
    {
      // Unlike Requires, this does not throw itself; whether anything fails is decided by
      // ReportFailure.
      if (!condition)
        ReportFailure(ContractFailureKind.Postcondition, msg, conditionTxt, null);
    }

  }
}
