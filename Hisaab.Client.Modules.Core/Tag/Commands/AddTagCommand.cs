/*
 * Opens the tag editor in the "SecondaryRegion", using the TagEditor name that TagModule registers
 * with the container. When navigation succeeds it publishes a NavigationCompletedEvent with the
 * string "AccountsTab".
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Hisaab.Client.Common.Events;
using Microsoft.Practices.Prism.Events;

namespace Hisaab.Client.Modules.Core.Tag.Commands
{
    public class AddTagCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RequestNavigate("SecondaryRegion", new Uri(Tag.TagModule.TagEditor, UriKind.Relative), NavigationCompleted);
        }

        private void NavigationCompleted(NavigationResult result)
        {
            // Only a Result of true goes on; false and null both return, since GetValueOrDefault
            // turns null into false.
            if (result.Result.GetValueOrDefault() == false || !result.Result.HasValue)
                return;
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<NavigationCompletedEvent>().Publish("AccountsTab");
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
