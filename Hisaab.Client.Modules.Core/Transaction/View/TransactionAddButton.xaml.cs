/*
 * Loads the transaction add button's XAML and gives each button its own new
 * TransactionAddButtonViewModel as DataContext, which its bindings then read.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Transaction.ViewModel;

namespace Hisaab.Client.Modules.Core.Transaction.View
{
    /// <summary>
    /// Interaction logic for TransactionAddButton.xaml
    /// </summary>
    public partial class TransactionAddButton : UserControl
    {
        public TransactionAddButton()
        {
            InitializeComponent();
            DataContext = new TransactionAddButtonViewModel();
        }
    }
}
