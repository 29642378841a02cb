using System;
using System.Windows.Input;
using Hisaab.Client.Common.Events;
using Hisaab.Client.Modules.Core.Account.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Account.Commands
{
    /// <summary>
    /// Command for viewing all accounts
    /// </summary>
    public class ViewAccountsCommand : ICommand
    {
        /// <summary>
        /// Backing field for accessor
        /// </summary>
        private readonly AccountViewButtonViewModel _viewModel;


        /// <summary>
        /// Initializes a new instance of the <see cref="ViewAccountsCommand"/> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public ViewAccountsCommand(AccountViewButtonViewModel viewModel)
        {
            // The view model is kept, but navigation does not read it.
            _viewModel = viewModel;
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Forwarding to RequerySuggested lets WPF re-query CanExecute on input changes;
            // CanExecute always returns true here.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        /// <summary>
        /// Navigates to the accounts view when executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // The relative URI must match the name AccountModule registered the Accounts view
            // under.
            var uri = new Uri(AccountModule.AccountsView, UriKind.Relative);
            // Navigation is asynchronous; follow-up work runs in NavigationCompleted.
            regionManager.RequestNavigate("WorkspaceRegion", uri, NavigationCompleted);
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
            // A null or false result means the navigation did not happen, so no tab switch is
            // announced.
            if (result.Result == null || result.Result.Value == false)
            {
                // navigation was cancelled or result is null so stop
                return;
            }
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            var evt = eventAggregator.GetEvent<NavigationCompletedEvent>();
            // Publishing the tab name lets subscribers switch the ribbon to the accounts tab.
            evt.Publish(AccountModule.AccountTab);
        }
    }
}
