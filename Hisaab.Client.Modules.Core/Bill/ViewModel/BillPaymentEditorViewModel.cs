using Hisaab.Client.Common.BaseClasses;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    /// <summary>
    /// VIew model to handler the bill payment tab view.
    /// </summary>
    public class BillPaymentEditorViewModel : TabViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillPaymentEditorViewModel"/> class.
        /// </summary>
        public BillPaymentEditorViewModel()
        {
            // The title is the only state this tab view model sets.
            Title = "Pay Bill";
            
        }
    }
}
