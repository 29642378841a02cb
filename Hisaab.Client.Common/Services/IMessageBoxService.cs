using System.Windows;

namespace Hisaab.Client.Common.Services
{
    /// <summary>
    /// Shows a message box, so view models need not call WPF's MessageBox themselves.
    /// </summary>
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);

        MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}
