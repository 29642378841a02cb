using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Account.ViewModel;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountSummaryView.xaml
    /// </summary>
    public partial class AccountSummaryView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSummaryView"/> class.
        /// </summary>
        public AccountSummaryView()
        {
            // A null account makes the view model skip loading, so this view shows no summary or
            // monthly totals until its host gives it another DataContext (the accounts view does).
            DataContext = new AccountSummaryViewModel(null);

            InitializeComponent();
        }
    }
}
