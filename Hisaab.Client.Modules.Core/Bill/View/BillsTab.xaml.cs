using Fluent;

namespace Hisaab.Client.Modules.Core.Bill.View
{
    /// <summary>
    /// Interaction logic for BillsTab.xaml: the bill buttons on a ribbon tab of their own.
    /// </summary>
    public partial class BillsTab : RibbonTabItem
    {
        public BillsTab()
        {
            InitializeComponent();
        }
    }
}
