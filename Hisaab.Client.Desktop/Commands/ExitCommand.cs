/*
 * An always-enabled command that ends the application with exit code 0, so its CanExecuteChanged
 * event is never raised.
 */
namespace Hisaab.Client.Desktop.Commands
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    public class ExitCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            Application.Current.Shutdown(0);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
