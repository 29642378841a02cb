/*
 * Holds four application-wide Prism composite commands for account actions. Read-only properties
 * expose them, so every module sees the same instances. Views can bind to these while other code
 * registers its own commands as children, and executing a composite runs each registered child.
 */
using Microsoft.Practices.Prism.Commands;

namespace Hisaab.Client.Modules.Core.Account
{
    public static class AccountGlobalCommands
    {
        /// <summary>
        /// The static readonly fields are created once. With no setter, registrations made against
        /// them are never lost to a replaced instance.
        /// </summary>
        private readonly static CompositeCommand AddAccountCommand = new CompositeCommand();
        private readonly static CompositeCommand EditAccountCommand = new CompositeCommand();
        private readonly static CompositeCommand DeleteAccountCommand = new CompositeCommand();
        private readonly static CompositeCommand CloseAccountCommand = new CompositeCommand();

        public static CompositeCommand AddAccount
        {
            get { return AddAccountCommand; }
        }

        public static CompositeCommand EditAccount
        {
            get { return EditAccountCommand; }
        }

        public static CompositeCommand DeleteAccount
        {
            get { return DeleteAccountCommand; }
        }

        public static CompositeCommand CloseAccount
        {
            get { return CloseAccountCommand; }
        }
    }
}
