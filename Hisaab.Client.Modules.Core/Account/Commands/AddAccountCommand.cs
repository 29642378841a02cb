/*
 * Opens the account editor. It asks the Prism region manager, fetched from the service locator, to
 * navigate the "SecondaryRegion" to the view registered as "AccountEditor".
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Hisaab.Client.Common.Events;
using Microsoft.Practices.Prism.Events;

namespace Hisaab.Client.Modules.Core.Account.Commands
{
    public class AddAccountCommand : ICommand
    {
        /// <summary>
        /// Forwarding to CommandManager.RequerySuggested lets WPF re-query CanExecute on input
        /// events, but CanExecute always returns true here.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RequestNavigate("SecondaryRegion", new Uri("AccountEditor", UriKind.Relative));
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
