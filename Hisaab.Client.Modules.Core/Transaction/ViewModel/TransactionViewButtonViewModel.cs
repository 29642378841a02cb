using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Commands;
using Hisaab.Client.Modules.Core.Transaction.Commands;

namespace Hisaab.Client.Modules.Core.Transaction.ViewModel
{
    /// <summary>
    /// ViewModel for the transaction view buttons.
    /// </summary>
    public class TransactionViewButtonViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionViewButtonViewModel"/> class.
        /// </summary>
        public TransactionViewButtonViewModel()
        {
            // The command is created once and shared by every binding to this view model.
            ViewTransactions = new ViewTransactionsCommand();
        }
        /// <summary>
        /// Gets or sets the view transactions command.
        /// </summary>
        public ICommand ViewTransactions { get; set; }
    }
}
