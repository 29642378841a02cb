namespace Hisaab.Client.Desktop.Commands
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Windows.Input;
    using Hisaab.Business.Interfaces;
    using Hisaab.Client.Common.Services;
    using Hisaab.Client.Desktop.ViewModel;
    using Hisaab.Client.Model;
    using CommonServiceLocator;

    public class LoginCommand : ICommand
    {
        private readonly IUserManager _userManager;

        private readonly LoginViewModel _viewModel;

        public LoginCommand(LoginViewModel viewModel) : this(viewModel, ServiceLocator.Current.GetInstance<IUserManager>())
        {
        }

        /// <summary>
        /// Both dependencies are required; the one-argument constructor fetches the user manager
        /// from the service locator.
        /// </summary>
        public LoginCommand(LoginViewModel viewModel, IUserManager userManager)
        {
            Contract.Requires<ArgumentNullException>(viewModel != null);
            Contract.Requires<ArgumentNullException>(userManager != null);

            _viewModel = viewModel;
            _userManager = userManager;
        }

        /// <summary>
        /// Raised whenever WPF requeries commands, so the button follows the user name as it is typed.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // Anything that is not a User is ignored, including null.
            if (parameter is User)
            {
                var login = parameter as User;
                var userId = _userManager.ValidateUser(login.UserName, login.Password);
                // A negative id means the credentials were rejected; the view then stays open and
                // nothing is reported. A valid id goes to the session before the view closes.
                if (userId >= 0)
                {
                    ServiceLocator.Current.GetInstance<ISession>().LoggedUser = userId;
                    _viewModel.CloseView();
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            if (parameter is User)
            {
                var login = parameter as User;
                // Enabled only for a User with a non-blank user name; the password may be empty.
                return !string.IsNullOrWhiteSpace(login.UserName);
            }

            return false;
        }
    }
}
