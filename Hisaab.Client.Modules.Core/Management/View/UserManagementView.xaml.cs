/*
 * Builds its own view model and passes password text to it by hand: each handler copies a
 * PasswordBox's Password into the matching view-model property, because PasswordBox.Password
 * cannot be data-bound.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Management.ViewModel;

namespace Hisaab.Client.Modules.Core.Management.View
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Media.Animation;

    /// <summary>
    /// UserManagementView
    /// </summary>
    public partial class UserManagementView : UserControl
    {
        public UserManagementView()
        {
            this.InitializeComponent();
            // Builds its own view model through the parameterless constructor, so this view takes
            // no injected dependencies.
            this.DataContext = new UserManagementBackstageViewModel();
        }

        /// <summary>
        /// The casts expect DataContext to still be the view model set in the constructor and the
        /// sender to be a PasswordBox. Any other type throws InvalidCastException.
        /// </summary>
        private void OnOldPasswordChanged(object sender, RoutedEventArgs e)
        {
            ((UserManagementBackstageViewModel)this.DataContext).OldPassword = ((PasswordBox)sender).Password;
        }

        private void OnNewPasswordChanged(object sender, RoutedEventArgs e)
        {
            ((UserManagementBackstageViewModel)this.DataContext).NewPassword = ((PasswordBox)sender).Password;
        }

        private void OnConfirmPasswordChanged(object sender, RoutedEventArgs e)
        {
            ((UserManagementBackstageViewModel)this.DataContext).ConfirmPassword = ((PasswordBox)sender).Password;
        }
    }
}
