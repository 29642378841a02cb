using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountSummaryView.xaml
    /// </summary>
    public partial class AccountSummaryView : UserControl
    {
        public AccountSummaryView()
        {
            // No DataContext is set here, so it is inherited from the parent or set elsewhere.
            InitializeComponent();
        }
    }
}
