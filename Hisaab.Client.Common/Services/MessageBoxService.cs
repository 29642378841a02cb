/*
 * Passes each call straight to WPF's MessageBox.Show and returns the button the user pressed, so
 * code that depends on IMessageBoxService can be given another implementation.
 */
using System.Windows;

namespace Hisaab.Client.Common.Services
{
    /// <summary>
    /// IMessageBoxService over WPF's MessageBox.
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }

        /// <summary>
        /// The box is owned by, and shown in front of, the given window.
        /// </summary>
        public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(owner, messageBoxText, caption, button, icon);
        }
    }
}
