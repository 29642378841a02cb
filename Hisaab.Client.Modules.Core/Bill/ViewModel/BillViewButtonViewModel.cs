using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Bill.Commands;
using Hisaab.Client.Modules.Core.Transaction.Commands;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    public class BillViewButtonViewModel : ViewModelBase, IBillTransactionViewButtonViewModel
    {
        public BillViewButtonViewModel()
        {
            // The commands are created once here; the setters allow them to be swapped.
            ShowBills = new ViewBillsCommand(this);
            ShowBillTransactions = new ViewBillTransactionsCommand(this);
        }

        /// <summary>
        /// Gets or sets the command that shows the bills.
        /// </summary>
        public ICommand ShowBills { get; set; }

        /// <summary>
        /// Gets or sets the command that shows the bills' transactions.
        /// </summary>
        public ICommand ShowBillTransactions { get; set; }
    }
}
