// Stand-in for the NavigationPane control library (assembly NavigationPane, namespace Stema.Controls, not served):
// the Outlook-style navigation pane as a stock tab control, one NavigationPaneItem per entry.
using System.Windows.Controls;

namespace Stema.Controls
{
    public class NavigationPane : TabControl
    {
    }

    public class NavigationPaneItem : TabItem
    {
    }
}
