/*
 * Code-behind for the transactions list view; it loads the XAML layout and then binds it to a new
 * TransactionsViewModel, so each view instance gets its own view model.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Transaction.ViewModel;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Modules.Core.Transaction.View
{
    /// <summary>
    /// Interaction logic for Transactions.xaml
    /// </summary>
    public partial class Transactions : UserControl
    {
        #region Constructors

        public Transactions()
        {
            InitializeComponent();

            DataContext = new TransactionsViewModel();
        }

        #endregion
    }
}
