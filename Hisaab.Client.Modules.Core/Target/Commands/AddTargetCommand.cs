/*
 * Command that opens the target editor in the secondary region, then publishes a
 * NavigationCompletedEvent through the event aggregator once navigation reports success. Both the
 * region manager and the aggregator are resolved from the service locator at call time, so the
 * locator must be set up before Execute runs.
 */
namespace Hisaab.Client.Modules.Core.Target.Commands
{
    using System;
    using System.Windows.Input;
    using Hisaab.Client.Common;
    using Hisaab.Client.Common.Events;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using CommonServiceLocator;

    /// <summary>
    /// Implementation of <see cref="ICommand"/> that adds target.
    /// </summary>
    public class AddTargetCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            var uri = new Uri("TargetEditor", UriKind.Relative);
            // The callback receives the navigation result; no other state is kept between Execute
            // and it.
            regionManager.RequestNavigate(RegionNames.SecondaryRegion, uri, NavigationCompleted);
        }

        public bool CanExecute(object parameter)
        {
            // Always enabled, so requeries never change the command's state.
            return true;
        }

        private void NavigationCompleted(NavigationResult result)
        {
            // Publishes only on a confirmed successful navigation.
            if (result.Result == null || !result.Result.Value)
                return;

            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            // Publishes "AccountsTab", not the name of the view navigated to.
            eventAggregator.GetEvent<NavigationCompletedEvent>().Publish("AccountsTab");
        }
    }
}
