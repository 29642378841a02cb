using System.Windows.Controls;
using Fluent;
using Hisaab.Client.Common.Commands;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountsTab.xaml
    /// </summary>
    public partial class AccountsTab : RibbonTabItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsTab"/> class.
        /// </summary>
        public AccountsTab()
        {
            // Only loads the XAML; the ribbon tab is resolved from the container by name.
            InitializeComponent();
        }
    }
}
