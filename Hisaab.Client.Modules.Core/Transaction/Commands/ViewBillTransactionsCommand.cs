using System;
using System.Windows.Input;
using Hisaab.Client.Common;
using Hisaab.Client.Common.Events;
using Hisaab.Client.Modules.Core.Bill.ViewModel;
using Hisaab.Client.Modules.Core.Transaction.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Transaction.Commands
{
    /// <summary>
    /// Command for viewing all transactions
    /// </summary>
    public class ViewBillTransactionsCommand : ICommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewBillTransactionsCommand"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ViewBillTransactionsCommand(IBillTransactionViewButtonViewModel viewModel)
        {
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Forwarding to RequerySuggested lets WPF re-query CanExecute; CanExecute always
            // returns true here.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        /// <summary>
        /// Navigates to the transactions view when executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // The relative URI must match the name under which the transactions view is
            // registered.
            var uri = new Uri(TransactionModule.TransactionsName, UriKind.Relative);
            // Navigation is asynchronous; the tab switch is announced in NavigationCompleted.
            regionManager.RequestNavigate(RegionNames.WorkspaceRegion, uri, NavigationCompleted);
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            // The command is always enabled.
            return true; 
        }

        /// <summary>
        /// Navigations the completed callback method.
        /// </summary>
        /// <param name="result">The result.</param>
        private void NavigationCompleted(NavigationResult result)
        {
            // A null or false result means navigation did not complete, so nothing is published.
            if (result.Result == null || result.Result.Value == false)
            {
                // navigation was cancelled or result is null so stop
                return;
            }
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            // Publishing the tab name lets subscribers switch the ribbon to the transactions tab.
            eventAggregator.GetEvent<NavigationCompletedEvent>().Publish(TransactionModule.TransactionsTab);
        }
    }
}
