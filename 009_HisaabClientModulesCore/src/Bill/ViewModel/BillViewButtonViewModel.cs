using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Bill.Commands;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    public class BillViewButtonViewModel : ViewModelBase
    {
        public BillViewButtonViewModel()
        {
            // The command is created once here; the setter allows it to be swapped.
            ShowBills = new ViewBillsCommand(this);
        }

        /// <summary>
        /// Gets or sets the command that shows the bills.
        /// </summary>
        public ICommand ShowBills { get; set; }
    }
}
