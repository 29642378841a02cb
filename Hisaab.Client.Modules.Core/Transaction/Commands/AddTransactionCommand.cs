/*
 * Command behind a transaction add button: it opens the transaction editor in the secondary region
 * with the transaction type passed as a query parameter, and after successful navigation publishes
 * a NavigationCompletedEvent naming the accounts tab. The type is fixed per command instance at
 * construction.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Input;
using Hisaab.Client.Common.Events;
using Hisaab.Client.Model;
using Hisaab.Client.Modules.Core.Transaction.ViewModel;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Transaction.Commands
{
    public class AddTransactionCommand : ICommand
    {
        #region Private Fields

        private readonly TransactionAddButtonViewModel _viewModel;
        private readonly TransactionTypes _transactionType;

        #endregion

        #region Constructors

        /// <summary>
        /// Without an explicit type the command opens the editor for a transfer.
        /// </summary>
        public AddTransactionCommand(TransactionAddButtonViewModel viewModel)
            : this(viewModel, TransactionTypes.Transfer)
        { }

        public AddTransactionCommand(TransactionAddButtonViewModel viewModel, TransactionTypes transactionType)
        {
            Contract.Requires<ArgumentNullException>(viewModel != null);
            _viewModel = viewModel;
            _transactionType = transactionType;
        }
        #endregion

        #region ICommand members

        /// <summary>
        /// Tied to RequerySuggested; since CanExecute always returns true, re-queries never disable
        /// the button.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // With Transfer the enum name gives "?Type=Transfer" and the URI
            // "TransactionEditor?Type=Transfer".
            var uriQuery = new UriQuery { { "Type", _transactionType.ToString() } };

            var uri = new Uri("TransactionEditor" + uriQuery, UriKind.Relative);

            // Navigation targets SecondaryRegion, unlike the bill and target navigation that uses
            // WorkspaceRegion.
            regionManager.RequestNavigate("SecondaryRegion", uri, NavigationCompleted);
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A null Result is treated as failure; only a successful navigation publishes
        /// "AccountsTab".
        /// </summary>
        private void NavigationCompleted(NavigationResult result)
        {
            // This will publish an event, which will make the tab selected as active.
            if (!(result.Result ?? false))
                return;

            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            eventAggregator.GetEvent<NavigationCompletedEvent>().Publish("AccountsTab");
        }

        #endregion
    }
}
