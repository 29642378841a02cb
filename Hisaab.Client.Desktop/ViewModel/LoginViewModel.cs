namespace Hisaab.Client.Desktop.ViewModel
{
    using System.Reflection;
    using System.Windows.Input;
    using Hisaab.Client.Common.BaseClasses;
    using Hisaab.Client.Desktop.Commands;
    using Hisaab.Client.Model;

    public class LoginViewModel : ViewModelBase
    {
        #region Private Fields

        private string _appName;

        private string _message;

        private string _versionString;

        private string _copyright;

        private LoginCommand _loginCommand;

        private ICommand _exitCommand;

        #endregion

        #region Constructors

        public LoginViewModel()
        {
            // The User exists from construction, so the view's password handler can write into it
            // before any login is attempted.
            this.User = new User();
        }

        #endregion

        #region Public Properties

        public ICommand LoginCommand
        {
            get
            {
                if (_loginCommand == null)
                {
                    // The command is created on first use and receives this view model so it can
                    // close the view after a successful login.
                    _loginCommand = new LoginCommand(this);
                }

                return _loginCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_exitCommand == null)
                {
                    _exitCommand = new ExitCommand();
                }

                return _exitCommand;
            }
        }

        public User User { get; set; }

        public string AppName
        {
            get
            {
                // A null field means not yet read: the resource string is fetched once and cached
                // until a setter replaces it.
                return _appName ?? (_appName = Properties.Resources.ApplicationName);
            }

            set
            {
                _appName = value;
                RaisePropertyChangedEvent("AppName");
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                RaisePropertyChangedEvent("Message");
            }
        }

        public string VersionString
        {
            get
            {
                return _versionString ?? (_versionString = Assembly.GetExecutingAssembly().GetName().Version.ToString());
            }

            set
            {
                // Setting null makes the next get read the assembly version again.
                _versionString = value;
                RaisePropertyChangedEvent("VersionString");
            }
        }

        public string Copyright
        {
            get
            {
                // As with AppName, the resource is read only while the field is null.
                return _copyright ?? (_copyright = Properties.Resources.CopyRightString);
            }

            set
            {
                _copyright = value;
                RaisePropertyChangedEvent("Copyright");
            }
        }

        #endregion
    }
}
