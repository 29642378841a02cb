using System.Windows.Controls;
using System.Windows.Data;
using Hisaab.Client.Common.Commands;
using Stema.Controls;

namespace Hisaab.Client.Common.Adapters
{
    /// <summary>
    /// Shows each view of a region in a NavigationPaneItem of the NavigationPane, headed by its view model's
    /// Title and carrying the view's NavigationItemSelectCommand.SelectedCommand.
    /// </summary>
    public class NavigationPaneAdapter : ItemsRegionAdapter<NavigationPane>
    {
        protected override object Wrap(object view)
        {
            var item = new NavigationPaneItem { Content = view };
            item.SetBinding(HeaderedContentControl.HeaderProperty, new Binding("DataContext.Title") { Source = view });
            item.SetBinding(NavigationItemSelectCommand.SelectedCommandProperty, new Binding { Source = view, Path = new System.Windows.PropertyPath(NavigationItemSelectCommand.SelectedCommandProperty) });
            return item;
        }
    }
}
