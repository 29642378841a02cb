using System.Windows;
using System.Windows.Input;

namespace Hisaab.Client.Common.Commands
{
    /// <summary>
    /// The command a navigation pane item runs when it is selected, attached to the item (or to the view it
    /// shows).
    /// </summary>
    public static class NavigationItemSelectCommand
    {
        public static readonly DependencyProperty SelectedCommandProperty =
            DependencyProperty.RegisterAttached("SelectedCommand", typeof(ICommand), typeof(NavigationItemSelectCommand));

        public static ICommand GetSelectedCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(SelectedCommandProperty);
        }

        public static void SetSelectedCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(SelectedCommandProperty, value);
        }
    }
}
