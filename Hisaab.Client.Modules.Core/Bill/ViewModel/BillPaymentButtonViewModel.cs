using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Commands;
using Hisaab.Client.Modules.Core.Bill.Commands;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    /// <summary>
    /// ViewModel for the bill payment view buttons.
    /// </summary>
    public class BillPaymentButtonViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillPaymentButtonViewModel"/> class.
        /// </summary>
        public BillPaymentButtonViewModel()
        {
           // Passes itself to the command so the command can reach this view model.
           PayBill = new PayBillCommand(this);
        }
        /// <summary>
        /// Gets or sets the pay bill command.
        /// </summary>
        public ICommand PayBill { get; set; }
    }
}
