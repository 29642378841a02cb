using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Fluent;

namespace Hisaab.Client.Modules.Core.Management.Tabs
{
    /// <summary>
    /// Interaction logic for UserManagementBackstageTab.xaml
    /// </summary>
    public partial class UserManagementBackstageTab : BackstageTabItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserManagementBackstageTab"/> class.
        /// </summary>
        public UserManagementBackstageTab()
        {
            // Only loads the XAML; the tab has no code-side state.
            InitializeComponent();
        }
    }
}
