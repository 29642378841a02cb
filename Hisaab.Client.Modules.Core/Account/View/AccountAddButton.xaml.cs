/*
 * Code-behind for a user control that loads its XAML and then binds it to a fresh add-account
 * button view model.
 */
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountAddButton.xaml
    /// </summary>
    public partial class AccountAddButton : UserControl
    {
        public AccountAddButton()
        {
            InitializeComponent();

            DataContext = new ViewModel.AddAccountButtonViewModel();
        }
    }
}
