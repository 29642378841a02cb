using Fluent;

namespace Hisaab.Client.Modules.Core.Target.View
{
    /// <summary>
    /// Interaction logic for TargetsTab.xaml
    /// </summary>
    public partial class TargetsTab : RibbonTabItem
    {
        public TargetsTab()
        {
            InitializeComponent();
        }
    }
}
