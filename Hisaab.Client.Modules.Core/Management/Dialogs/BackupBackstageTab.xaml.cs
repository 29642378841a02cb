using Fluent;

namespace Hisaab.Client.Modules.Core.Management.Dialogs
{
    /// <summary>
    /// The backstage tab that hosts BackupView.
    /// </summary>
    public partial class BackupBackstageTab : BackstageTabItem
    {
        public BackupBackstageTab()
        {
            InitializeComponent();
        }
    }
}
