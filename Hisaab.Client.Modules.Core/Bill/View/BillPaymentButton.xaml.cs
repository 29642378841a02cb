/*
 * Loads the bill payment button's XAML and gives each button a new BillPaymentButtonViewModel as
 * DataContext, so its bindings resolve against that.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Bill.ViewModel;

namespace Hisaab.Client.Modules.Core.Bill.View
{
    /// <summary>
    /// Interaction logic for BillPaymentButton.xaml
    /// </summary>
    public partial class BillPaymentButton : UserControl
    {
        public BillPaymentButton()
        {
            InitializeComponent();
            DataContext = new BillPaymentButtonViewModel();
        }
    }
}
