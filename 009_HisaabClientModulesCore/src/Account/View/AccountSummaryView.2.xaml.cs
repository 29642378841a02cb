using Hisaab.Client.Modules.Core.Account.ViewModel;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountSummaryView.xaml
    /// </summary>
    public partial class AccountSummaryView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSummaryView"/> class.
        /// </summary>
        public AccountSummaryView()
        {
            // A null account makes the view model skip loading, so this view shows no summary or
            // monthly totals.
            DataContext = new AccountSummaryViewModel(null);

            InitializeComponent();
        }
    }
}
