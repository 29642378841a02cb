/*
 * Loads the account navigation view's XAML, then gives each instance a fresh
 * AccountNavigationViewModel as DataContext, so instances never share state.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Account.ViewModel;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountNavigation.xaml
    /// </summary>
    public partial class AccountNavigation : UserControl
    {
        public AccountNavigation()
        {
            InitializeComponent();
            DataContext = new AccountNavigationViewModel();
        }
    }
}
