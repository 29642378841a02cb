/*
 * Exposes one command for adding an account. The command is built the first time the property is
 * read and reused afterwards, so every binding that reads it gets the same instance. The view
 * model holds no other state.
 */
using Hisaab.Client.Common.BaseClasses;
using System.Windows.Input;
using Hisaab.Client.Modules.Core.Account.Commands;

namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
    public class AddAccountButtonViewModel : ViewModelBase
    {
        #region Backing Fields
        private ICommand _addAccountCommand;
        #endregion
        #region Command Properties
        /// <summary>
        /// Gets the command for adding account.
        /// </summary>
        public ICommand AddAccount
        {
            get
            {
                if (_addAccountCommand == null)
                {
                    _addAccountCommand = new AddAccountCommand();
                }
                return _addAccountCommand;
            }
        }
        #endregion 
    }
}
