/*
 * Code-behind for the account side bar that loads the XAML-defined layout and binds it to a new
 * AccountSideBarViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using Hisaab.Client.Common;
using Hisaab.Client.Modules.Core.Account.ViewModel;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountSideBar.xaml
    /// </summary>
    public partial class AccountSideBar : UserControl
    {
        #region Constructors

        public AccountSideBar()
        {
            InitializeComponent();

            // Set after InitializeComponent, so every binding declared in the XAML resolves
            // against this view model.
            DataContext = new AccountSideBarViewModel();
        }

        #endregion
    }
}
