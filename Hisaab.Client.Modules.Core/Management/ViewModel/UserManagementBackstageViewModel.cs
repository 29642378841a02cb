namespace Hisaab.Client.Modules.Core.Management.ViewModel
{
    #region Using Directives

    using System;
    using System.Diagnostics.Contracts;
    using System.Windows.Input;
    using System.Windows.Media;
    using Hisaab.Business.Interfaces;
    using Hisaab.Client.Common.BaseClasses;
    using Hisaab.Client.Common.Services;
    using Microsoft.Practices.Prism.Commands;
    using CommonServiceLocator;

    #endregion Using Directives

    /// <summary>
    /// ViewModel for user management
    /// </summary>
    public class UserManagementBackstageViewModel : ViewModelBase
    {
        #region Private Members

        private readonly IUserManager _userManager;
        private readonly ISession _session;
        private string _oldPassword;
        private string _newPassword;
        private string _confirmPassword;
        private string _message;
        private Brush _messageColor;
        private string _secretQuestion;
        private string _secretAnswer;
        private DelegateCommand _changePasswordCommand;
        private DelegateCommand _updateSecretQuestionCommand;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UserManagementBackstageViewModel"/> class.
        /// </summary>
        public UserManagementBackstageViewModel()
            : this(ServiceLocator.Current.GetInstance<IUserManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserManagementBackstageViewModel"/> class.
        /// </summary>
        /// <param name="userManager">The user manager.</param>
        /// <param name="session">The session.</param>
        public UserManagementBackstageViewModel(IUserManager userManager, ISession session)
        {
            Contract.Requires<ArgumentNullException>(userManager != null, "userManager != null");
            Contract.Requires<ArgumentNullException>(session != null, "session != null");

            this._userManager = userManager;
            this._session = session;

            // Starts green so the first message shown uses the success colour unless a failure
            // sets red.
            this.MessageColor = Brushes.Green;

            // Loads the current question at construction, so the session must already hold a
            // logged-in user.
            this.SecretQuestion = this._userManager.GetSecretQuestion(this._session.LoggedUser);
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets the change password command.
        /// </summary>
        /// <value>
        /// The change password command.
        /// </value>
        public ICommand ChangePasswordCommand
        {
            get
            {
                if (_changePasswordCommand == null)
                {
                    _changePasswordCommand = new DelegateCommand(OnChangePassword, CanChangePassword);
                }
                return _changePasswordCommand;
            }
        }

        /// <summary>
        /// Gets the update secret question command.
        /// </summary>
        /// <value>
        /// The update secret question command.
        /// </value>
        public ICommand UpdateSecretQuestionCommand
        {
            get
            {
                if (_updateSecretQuestionCommand == null)
                {
                    _updateSecretQuestionCommand = new DelegateCommand(UpdateSecretQuestion, CanUpdateSecretQuestion);
                }
                return _updateSecretQuestionCommand;
            }
        }

        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        /// <value>The old password.</value>
        public string OldPassword
        {
            get
            {
                return this._oldPassword;
            }
            set
            {
                this.RaisePropertyChangingEvent("OldPassword");
                this._oldPassword = value;
                this.RaisePropertyChangedEvent("OldPassword");
            }
        }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        /// <value>The new password.</value>
        public string NewPassword
        {
            get
            {
                return this._newPassword;
            }
            set
            {
                this.RaisePropertyChangingEvent("NewPassword");
                this._newPassword = value;
                this.RaisePropertyChangedEvent("NewPassword");
            }
        }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        /// <value>The confirm password.</value>
        public string ConfirmPassword
        {
            get
            {
                return this._confirmPassword;
            }
            set
            {
                this.RaisePropertyChangingEvent("ConfirmPassword");
                this._confirmPassword = value;
                this.RaisePropertyChangedEvent("ConfirmPassword");
            }
        }

        /// <summary>
        /// Gets or sets the secret question.
        /// </summary>
        /// <value>The secret question.</value>
        public string SecretQuestion
        {
            get
            {
                return this._secretQuestion;
            }
            set
            {
                this.RaisePropertyChangingEvent("SecretQuestion");
                this._secretQuestion = value;
                this.RaisePropertyChangedEvent("SecretQuestion");
            }
        }

        /// <summary>
        /// Gets or sets the secret answer.
        /// </summary>
        /// <value>The secret answer.</value>
        public string SecretAnswer
        {
            get
            {
                return this._secretAnswer;
            }
            set
            {
                this.RaisePropertyChangingEvent("SecretAnswer");
                this._secretAnswer = value;
                this.RaisePropertyChangedEvent("SecretAnswer");
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                this.RaisePropertyChangingEvent("Message");
                this._message = value;
                this.RaisePropertyChangedEvent("Message");
            }
        }

        /// <summary>
        /// Gets or sets the color of the message.
        /// </summary>
        /// <value>The color of the message.</value>
        public Brush MessageColor
        {
            get
            {
                return this._messageColor;
            }
            set
            {
                this.RaisePropertyChangingEvent("MessageColor");
                this._messageColor = value;
                this.RaisePropertyChangedEvent("MessageColor");
            }
        }
        #endregion Public Properties

        #region Public Members
        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public override void RaisePropertyChangedEvent(string propertyName)
        {
            // Commands are re-queried only when a field they depend on changes; the null checks
            // skip this until a binding has created the command.
            base.RaisePropertyChangedEvent(propertyName);
            if (_changePasswordCommand != null)
            {
                if ((propertyName == "OldPassword") || (propertyName == "NewPassword") || (propertyName == "ConfirmPassword"))
                {
                    _changePasswordCommand.RaiseCanExecuteChanged();
                }
            }
            if (_updateSecretQuestionCommand != null)
            {
                if ((propertyName == "SecretQuestion") || (propertyName == "SecretAnswer"))
                {
                    _updateSecretQuestionCommand.RaiseCanExecuteChanged();
                }
            }
        }
        #endregion Public Members

        #region Command Handlers

        /// <summary>
        /// determines whether we can change password
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can change password]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanChangePassword()
        {
            // Confirm must match the new password exactly, with a case-sensitive comparison
            // under invariant culture; a null ConfirmPassword fails the match.
            return !String.IsNullOrWhiteSpace(this.OldPassword)
                    && !String.IsNullOrWhiteSpace(this.NewPassword)
                    && this.NewPassword.Equals(this.ConfirmPassword, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Called when [change password].
        /// </summary>
        private void OnChangePassword()
        {
            if (this._userManager.ChangePassword(this._session.LoggedUser, this.OldPassword, this.NewPassword, this.ConfirmPassword))
            {
                this.Message = "Password changed successfully";
                // The fields are cleared only on success, so a failed attempt keeps the entries
                // for correction; clearing also disables the command again.
                this.OldPassword = this.NewPassword = this.ConfirmPassword = string.Empty;
                this.MessageColor = Brushes.Green;
            }
            else
            {
                // Shown for any false result from the user manager, so it does not tell which
                // check failed.
                this.Message = "Password change failed. Please make sure you specified correct password "
                    + "and provide matching new and confirm passwords";
                this.MessageColor = Brushes.Red;
            }
        }

        /// <summary>
        /// determines whether we can change secret question
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can update secret question]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanUpdateSecretQuestion()
        {
            // Both question and answer must hold non-whitespace text before the update can run.
            return !String.IsNullOrWhiteSpace(this.SecretQuestion) && !String.IsNullOrWhiteSpace(this.SecretAnswer);
        }

        /// <summary>
        /// Updates the secret question.
        /// </summary>
        private void UpdateSecretQuestion()
        {
            if (this._userManager.UpdateSecretQuestion(this._session.LoggedUser, this.SecretQuestion, this.SecretAnswer))
            {
                this.Message = "Secret question changed successfully";
                this.MessageColor = Brushes.Green;
            }
            else
            {
                this.Message = "Error changing secret question";
                this.MessageColor = Brushes.Red;
            }
        }
        #endregion Command Handlers
    }
}
