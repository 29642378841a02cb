namespace Hisaab.Client.Desktop.View
{
    using System.Windows;
    using System.Windows.Controls;
    using Hisaab.Client.Desktop.ViewModel;

    public partial class Login 
    {
        #region Constructor

        public Login() : this(new LoginViewModel())
        {
        }

        /// <summary>
        /// A null view model falls back to a fresh one, so the window always has a data context.
        /// </summary>
        public Login(LoginViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel ?? new LoginViewModel();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// PasswordBox.Password cannot be bound, so each change is copied to the view model's user.
        /// </summary>
        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            ((LoginViewModel)DataContext).User.Password = ((PasswordBox)sender).Password;
        }

        #endregion
    }
}
