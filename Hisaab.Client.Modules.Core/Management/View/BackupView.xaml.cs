/*
 * Code-behind for the backup panel that sets a BackupViewModel as DataContext and, on each
 * PasswordBox change, copies its text into the view model's export or import password.
 */
namespace Hisaab.Client.Modules.Core.Management.View
{
    using System.Windows.Controls;

    public partial class BackupView : UserControl
    {
        public BackupView()
        {
            InitializeComponent();

            // The view creates its own view model.
            DataContext = new ViewModel.BackupViewModel();
        }

        /// <summary>
        /// Both handlers assume DataContext is still the view model set in the constructor.
        /// </summary>
        private void OnExportPasswordChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            ((ViewModel.BackupViewModel)DataContext).ExportPassword = ((PasswordBox)sender).Password;
        }

        private void OnImportPasswordChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            ((ViewModel.BackupViewModel)DataContext).ImportPassword = ((PasswordBox)sender).Password;
        }
    }
}
