/*
 * Command that navigates the workspace region to the bill payment editor and, once navigation
 * succeeds, publishes a NavigationCompletedEvent carrying the bill editor name.
 */
using System;
using System.Windows.Input;
using Hisaab.Client.Common.Events;
using Hisaab.Client.Modules.Core.Bill.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Bill.Commands
{
    public class PayBillCommand : ICommand
    {
        private BillPaymentButtonViewModel _viewModel;

        public PayBillCommand(BillPaymentButtonViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Relays to WPF's RequerySuggested, so bound controls re-query CanExecute whenever the
        /// command manager suggests it.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // The relative URI is just the registered name, so BillModule must have registered
            // BillPaymentEditor before this runs.
            var uri = new Uri(BillModule.BillPaymentEditorName, UriKind.Relative);

            regionManager.RequestNavigate("WorkspaceRegion", uri, NavigationCompleted);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// A null Result counts as failure, so the event is published only when navigation reports
        /// true.
        /// </summary>
        private void NavigationCompleted(NavigationResult result)
        {
            // This will publish an event, which will make the tab selected as active.
            if (!(result.Result ?? false))
                return;

            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            eventAggregator.GetEvent<NavigationCompletedEvent>().Publish(BillModule.BillEditorName);
        }
    }
}
