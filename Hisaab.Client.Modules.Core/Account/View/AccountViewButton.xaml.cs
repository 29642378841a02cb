/*
 * Sets up the account button control and binds it to a view model it creates itself.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Account.ViewModel;

namespace Hisaab.Client.Modules.Core.Account.View
{
	public partial class AccountViewButton : UserControl
	{
		public AccountViewButton()
		{
			InitializeComponent();
			DataContext = new AccountViewButtonViewModel();
		}
	}
}
