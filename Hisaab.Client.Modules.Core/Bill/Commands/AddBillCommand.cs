/*
 * Command that asks the Prism region manager to show the bill editor in the secondary region. Once
 * that navigation succeeds, it announces it by publishing the view name on the
 * navigation-completed event. The region manager and event aggregator are looked up from the
 * service locator each time they are used, so the locator must be configured before the command
 * runs. The command can always execute.
 */
using System;
using System.Windows.Input;
using Hisaab.Client.Common;
using Hisaab.Client.Common.Events;
using Hisaab.Client.Modules.Core.Bill.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Bill.Commands
{
    /// <summary>
    /// Implementation of <see cref="ICommand"/> that opens the bill editor.
    /// </summary>
    public class AddBillCommand : ICommand
    {
        private BillAddButtonViewModel _viewModel;

        public AddBillCommand(BillAddButtonViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Forwards to WPF's CommandManager requery, so bound controls are re-asked when input
        /// state changes; the answer from CanExecute is still always true.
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
            var uri = new Uri("BillEditor", UriKind.Relative);
            // NavigationCompleted is passed as the callback and runs after the region manager has
            // handled the request.
            regionManager.RequestNavigate(RegionNames.SecondaryRegion, uri, NavigationCompleted);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Publishes the navigation completed event when the navigation succeeded.
        /// </summary>
        /// <param name="result">The result.</param>
        private void NavigationCompleted(NavigationResult result)
        {
            // Result is a nullable bool; only an explicit true publishes, so a null or false
            // outcome leaves subscribers unnotified.
            if (result.Result.HasValue && result.Result.Value)
            {
                var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                var navigationCompleted = eventAggregator.GetEvent<NavigationCompletedEvent>();
                navigationCompleted.Publish("BillEditor");
            }
        }
    }
}
