/*
 * Code-behind for a Fluent ribbon tab that loads its XAML and binds to the shared
 * TransactionsTabViewModel.Instance, so every instance of this tab uses the same view model.
 */
using Fluent;
using Hisaab.Client.Modules.Core.Transaction.ViewModel;

namespace Hisaab.Client.Modules.Core.Transaction.View
{
    /// <summary>
    /// Interaction logic for TransactionsTab.xaml
    /// </summary>
    public partial class TransactionsTab : RibbonTabItem
    {
        #region Constructor

        public TransactionsTab()
        {
            InitializeComponent();
            DataContext = TransactionsTabViewModel.Instance;
        }

        #endregion
    }
}
