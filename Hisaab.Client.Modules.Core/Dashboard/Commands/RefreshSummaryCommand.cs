/*
 * Each time it runs, it asks the SummaryBackStageTabViewModel passed to its constructor to reload
 * its summary. It can always run.
 */
using System;
using System.Windows.Input;
using Hisaab.Client.Modules.Core.Dashboard.ViewModel;

namespace Hisaab.Client.Modules.Core.Dashboard.Commands
{
    /// <summary>
    /// Reloads the summary report of the backstage summary tab.
    /// </summary>
    public class RefreshSummaryCommand : ICommand
    {
        private readonly SummaryBackStageTabViewModel _viewModel;

        public RefreshSummaryCommand(SummaryBackStageTabViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, which WPF raises when it
        /// suggests re-querying, for example after input; CanExecute is constant, so re-queries
        /// change nothing.
        /// </summary>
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
            _viewModel.ReloadSummary();
        }
    }
}
