using Fluent;

namespace Hisaab.Client.Modules.Core.Management.Tabs
{
    /// <summary>
    /// Interaction logic for ImportBackstageTab.xaml
    /// </summary>
    public partial class ImportBackstageTab : BackstageTabItem
    {
        /// <summary>
        /// The tab's content and its placement in the backstage come from the XAML that
        /// InitializeComponent loads.
        /// </summary>
        public ImportBackstageTab()
        {
            InitializeComponent();
        }
    }
}
