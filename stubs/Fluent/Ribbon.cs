// Stand-in for the Fluent ribbon library (assembly Fluent, not served): the ribbon controls that the shell and the
// modules use, as stock WPF controls without the ribbon's look.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Fluent
{
    public class RibbonWindow : Window
    {
    }

    /// <summary>
    /// The ribbon: a tab control whose items are its tabs.
    /// </summary>
    public class Ribbon : TabControl
    {
        public ObservableCollection<RibbonContextualTabGroup> ContextualGroups { get; } = new ObservableCollection<RibbonContextualTabGroup>();

        public ItemCollection Tabs
        {
            get { return Items; }
        }
    }

    public class RibbonContextualTabGroup : Control
    {
    }

    /// <summary>
    /// A ribbon tab; its content is its groups, side by side.
    /// </summary>
    [ContentProperty("Groups")]
    public class RibbonTabItem : TabItem
    {
        public RibbonTabItem()
        {
            Content = new StackPanel { Orientation = Orientation.Horizontal };
        }

        public UIElementCollection Groups
        {
            get { return ((Panel)Content).Children; }
        }
    }

    public class RibbonGroupBox : ItemsControl
    {
    }

    public class Button : System.Windows.Controls.Button
    {
    }

    public class InRibbonGallery : ComboBox
    {
    }

    public class BackstageTabControl : TabControl
    {
    }

    public class BackstageTabItem : TabItem
    {
    }
}
