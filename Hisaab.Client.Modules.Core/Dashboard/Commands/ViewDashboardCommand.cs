/*
 * Shows the dashboard by navigating the "WorkspaceRegion" to the view registered as
 * "DashboardView". Once Prism reports a successful navigation, it publishes a
 * NavigationCompletedEvent carrying that view name through the event aggregator, so other parts of
 * the client can react. Both the region manager and the event aggregator are fetched from the
 * service locator at call time.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Hisaab.Client.Common.Events;
using Microsoft.Practices.Prism.Events;
using Hisaab.Client.Modules.Core.Dashboard.ViewModel;

namespace Hisaab.Client.Modules.Core.Dashboard.Commands
{
    public class ViewDashboardCommand : ICommand
    {
        private DashboardViewButtonViewModel _viewModel;

        public ViewDashboardCommand(DashboardViewButtonViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RequestNavigate("WorkspaceRegion", new Uri("DashboardView", UriKind.Relative), NavigationCompleted);
        }

        /// <summary>
        /// Callback passed to RequestNavigate. Result is a nullable bool and only true continues,
        /// so a null or false result publishes nothing.
        /// </summary>
        private void NavigationCompleted(NavigationResult result)
        {
            if (result.Result.GetValueOrDefault() == false || !result.Result.HasValue)
                return;
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            var navigationCompletedEvent = eventAggregator.GetEvent<NavigationCompletedEvent>();
            navigationCompletedEvent.Publish("DashboardView");
        }
    }
}
