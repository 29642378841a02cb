/*
 * Loads the summary backstage tab's XAML and gives each tab a new SummaryBackStageTabViewModel as
 * the DataContext for its bindings.
 */
using Fluent;
using Hisaab.Client.Modules.Core.Dashboard.ViewModel;

namespace Hisaab.Client.Modules.Core.Dashboard.View
{
    /// <summary>
    /// Interaction logic for SummaryBackStageTab.xaml
    /// </summary>
    public partial class SummaryBackStageTab : BackstageTabItem
    {
        public SummaryBackStageTab()
        {
            InitializeComponent();
            DataContext = new SummaryBackStageTabViewModel();
        }
    }
}
