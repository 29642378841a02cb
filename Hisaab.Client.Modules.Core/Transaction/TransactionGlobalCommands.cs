/*
 * Shared composite commands for transaction actions; view models register their own commands with
 * these so one global button triggers every registered handler.
 */
using Microsoft.Practices.Prism.Commands;

namespace Hisaab.Client.Modules.Core.Transaction
{
    public static class TransactionGlobalCommands
    {
        #region Static Members

        /// <summary>
        /// Static readonly, so every view sees the same composite instance for the life of the
        /// process.
        /// </summary>
        public static readonly CompositeCommand AddTransaction = new CompositeCommand();
        public static readonly CompositeCommand EditTransaction = new CompositeCommand();
        public static readonly CompositeCommand DeleteTransaction = new CompositeCommand();
        public static readonly CompositeCommand RelateTransaction = new CompositeCommand();
        public static readonly CompositeCommand RefreshTransaction = new CompositeCommand();

        #endregion
    }
}
