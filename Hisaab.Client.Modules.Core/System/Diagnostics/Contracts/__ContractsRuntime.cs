using System;

namespace System.Diagnostics.Contracts
{
    static class __ContractsRuntime
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.MayFail)]
        internal static void Requires<TException>(bool condition, string msg, string conditionTxt) where TException : Exception
        {
            if (!condition)
            {
                string displayMsg = System.Diagnostics.Contracts.Internal.ContractHelper.RaiseContractFailedEvent(
                    System.Diagnostics.Contracts.ContractFailureKind.Precondition, msg, conditionTxt, null);
                if (displayMsg != null)
                {
                    #if DEBUG
                    Debug.Assert(false, displayMsg);
                    #endif
                }
                Exception exceptionToThrow = null;
                var constructor = typeof(TException).GetConstructor(new Type[] { typeof(string), typeof(string) });
                if (constructor != null)
                {
                    if (constructor.GetParameters()[0].Name == "paramName")
                        exceptionToThrow = constructor.Invoke(new Object[] { msg, displayMsg }) as Exception;
                    else
                        exceptionToThrow = constructor.Invoke(new Object[] { displayMsg, msg }) as Exception;
                }
                else
                {
                    constructor = typeof(TException).GetConstructor(new Type[] { typeof(string) });
                    if (constructor != null)
                        exceptionToThrow = constructor.Invoke(new Object[] { displayMsg }) as Exception;
                }
                if (exceptionToThrow == null)
                    throw new ArgumentException(displayMsg, msg);

                throw exceptionToThrow;
            }
        }
    }
}
