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
    }
}
