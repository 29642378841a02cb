/*
 * Code-behind that initialises the payment editor's XAML and then sets a new bill payment editor
 * view model as its data context.
 */
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Bill.View
{
    /// <summary>
    /// Interaction logic for BillPaymentEditor.xaml
    /// </summary>
    public partial class BillPaymentEditor : UserControl
    {
        public BillPaymentEditor()
        {
            InitializeComponent();

            DataContext = new ViewModel.BillPaymentEditorViewModel();
        }
    }
}
