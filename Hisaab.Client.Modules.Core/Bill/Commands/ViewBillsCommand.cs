/*
 * Command that navigates the workspace region to the bills view through the Prism region manager.
 * After a successful navigation it publishes "Bills" on the navigation-completed event so other
 * parts of the shell can react. Both services are resolved from the service locator when needed
 * rather than injected. The command is always enabled.
 */
using System;
using System.Windows.Input;
using Hisaab.Client.Common;
using Hisaab.Client.Modules.Core.Bill.ViewModel;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Hisaab.Client.Common.Events;

namespace Hisaab.Client.Modules.Core.Bill.Commands
{
    /// <summary>
    /// Implementation of <see cref="ICommand"/> that navigates show bills panel.
    /// </summary>
    public class ViewBillsCommand : ICommand
    {
        private BillViewButtonViewModel _viewModel;

        public ViewBillsCommand(BillViewButtonViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Hooked to CommandManager.RequerySuggested, which WPF raises on input changes; since
        /// CanExecute returns true, re-querying never disables it.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #region ICommand Members

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            var uri = new Uri("Bills", UriKind.Relative);
            // The region manager calls NavigationCompleted once the navigation attempt finishes.
            regionManager.RequestNavigate(RegionNames.WorkspaceRegion, uri, NavigationCompleted);
        }

        /// <summary>
        /// Publishes the navigation completed event when the navigation succeeded.
        /// </summary>
        /// <param name="result">The result.</param>
        private void NavigationCompleted(NavigationResult result)
        {
            // A null or false result means navigation did not go through, and no event is
            // published.
            if (result.Result.HasValue && result.Result.Value)
            {
                var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                var navigationCompleted = eventAggregator.GetEvent<NavigationCompletedEvent>();
                navigationCompleted.Publish("Bills");
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
        #endregion
    }

}
