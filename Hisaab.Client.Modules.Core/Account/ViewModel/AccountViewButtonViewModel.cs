/*
 * View model for the show-accounts button, exposing one command that is built with a reference
 * back to this view model.
 */
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Account.Commands;

namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
    public class AccountViewButtonViewModel : ViewModelBase
    {
        public System.Windows.Input.ICommand ShowAccounts { get; set; }

        #region Constructors

        public AccountViewButtonViewModel()
        {
            ShowAccounts = new ViewAccountsCommand(this);
        }

        #endregion
    }
}
