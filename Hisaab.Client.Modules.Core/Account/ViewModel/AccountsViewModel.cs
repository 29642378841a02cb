/*
 * Lists the logged-in user's accounts for a tab, tracks which one is selected, and plugs its add,
 * edit and delete actions into the shared AccountGlobalCommands while the view is active. The
 * account list is loaded from the account manager on first read, filtered by the session's user,
 * and RefreshList rebuilds it after a delete. Choosing an account replaces the summary view model.
 * On navigation to the view it asks the ribbon region to show the accounts tab and registers its
 * commands. Navigation away unregisters the same instances, so the cached EditCommand and
 * DeleteCommand objects must stay unchanged between the two calls.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Client.Modules.Core.Account.Commands;
using Hisaab.Common;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
    public class AccountsViewModel : TabViewModel, INavigationAware
    {
        #region Fields

        private readonly ISession _session;
        private readonly IAccountManager _accountManager;
        private AccountSummaryViewModel _summaryViewModel;
        private Client.Model.Account _selectedAccount;
        private ObservableCollection<Client.Model.Account> _accounts;
        private ICommand _addCommand;
        private ICommand _editCommand;
        private ICommand _deleteCommand;
        private ICommand _closeCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves both dependencies from the service locator, so this constructor works only
        /// after the container has registered IAccountManager and ISession.
        /// </summary>
        public AccountsViewModel()
            : this(ServiceLocator.Current.GetInstance<IAccountManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        public AccountsViewModel(IAccountManager accountManager, ISession session)
        {
            // Both dependencies are required, because the list, delete and refresh paths use them
            // without further null checks.
            Contract.Requires<ArgumentNullException>(accountManager != null, "accountManager != null");
            Contract.Requires<ArgumentNullException>(session != null, "session != null");

            _accountManager = accountManager;
            _session = session;
            Title = "Accounts";
        }

        #endregion

        #region Bindable Properties

        public ObservableCollection<Client.Model.Account> Accounts
        {
            get
            {
                // On the first read, the manager is queried with an Account whose only set field
                // is UserId, and each result is mapped to the client model. Later reads return
                // this cached collection until RefreshList replaces it.
                if (_accounts == null)
                    _accounts = new ObservableCollection<Client.Model.Account>(
                        _accountManager.List(new Business.Entities.Account { UserId = _session.LoggedUser })
                            .Select(x => x.Map<Business.Entities.Account, Client.Model.Account>()));
                return _accounts;
            }
            private set
            {
                // This is a reference comparison. RefreshList always supplies a new collection, so
                // each refresh raises the change and bound lists rebind.
                if (_accounts == value)
                    return;
                _accounts = value;
                RaisePropertyChangedEvent("Accounts");
            }
        }

        public Client.Model.Account SelectedAccount
        {
            get { return _selectedAccount; }
            set
            {
                if (_selectedAccount == value)
                    return;
                _selectedAccount = value;
                RaisePropertyChangedEvent("SelectedAccount");
                // A fresh summary view model is built on every selection change, including when
                // the selection is cleared to null.
                SummaryViewModel = new AccountSummaryViewModel(value);
            }
        }

        public AccountSummaryViewModel SummaryViewModel
        {
            get { return _summaryViewModel; }
            set
            {
                if (_summaryViewModel == value)
                    return;
                _summaryViewModel = value;
                RaisePropertyChangedEvent("SummaryViewModel");
            }
        }

        public AccountSummaryViewModel SelectedAccountViewModel { get; set; }

        #endregion

        #region Bindable Commands

        protected ICommand EditCommand
        {
            // The command is created once and cached, so the instance registered in OnNavigatedTo
            // is the same one removed in OnNavigatedFrom.
            get { return _editCommand ?? (_editCommand = new DelegateCommand(EditAccount, CanEditAccount)); }
        }

        protected ICommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = new DelegateCommand(DeleteAccount, CanDeleteAccount)); }
        }

        protected ICommand CloseCommand
        {
            get { return _closeCommand; }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The argument is ignored, and DeleteAccount passes null. The manager is queried the same
        /// way as in the Accounts getter, and the result is assigned through the setter so the
        /// binding is notified.
        /// </summary>
        public void RefreshList(object obj)
        {
            Accounts =
                new ObservableCollection<Client.Model.Account>(
                    _accountManager.List(new Business.Entities.Account { UserId = _session.LoggedUser })
                        .Select(x => x.Map<Business.Entities.Account, Client.Model.Account>()));
        }

        public void EditAccount()
        {
            if (SelectedAccount == null)
                return;
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // Formatting the ID with the invariant culture keeps the digits free of
            // culture-specific formatting inside the URI.
            var queryString = new UriQuery { { "ID", SelectedAccount.AccountId.ToString(CultureInfo.InvariantCulture) } }.ToString();
            // Opens the AccountEditor view in SecondaryRegion, carrying the selected account's ID
            // in the query string.
            regionManager.RequestNavigate("SecondaryRegion", new Uri("AccountEditor" + queryString, UriKind.Relative));
        }

        public void DeleteAccount()
        {
            if (SelectedAccount == null)
                return;
            // The client model is mapped back to a business entity for the delete. The whole list
            // is then reloaded so the removed account no longer appears.
            _accountManager.Delete(SelectedAccount.Map<Client.Model.Account, Business.Entities.Account>());
            RefreshList(null);
        }

        /// <summary>
        /// This check always allows the command. The null-selection guards inside EditAccount and
        /// DeleteAccount handle the case where nothing is selected.
        /// </summary>
        public bool CanEditAccount()
        {
            return true;
        }

        public bool CanDeleteAccount()
        {
            return true;
        }

        #endregion

        #region Overrides

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // Each navigation to this view asks the ribbon region to show the accounts tab.
            regionManager.RequestNavigate("RibbonRegion", new Uri("AccountsTab", UriKind.Relative));

            // A new AddAccountCommand is registered on every navigation to this view; the field
            // keeps it for the matching unregister in OnNavigatedFrom.
            _addCommand = new AddAccountCommand();
            AccountGlobalCommands.AddAccount.RegisterCommand(_addCommand);
            AccountGlobalCommands.EditAccount.RegisterCommand(EditCommand);
            AccountGlobalCommands.DeleteAccount.RegisterCommand(DeleteCommand);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false tells Prism's region navigation never to reuse this instance for a
            // navigation request.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removes exactly the instances registered in OnNavigatedTo, so the shared composites
            // stop calling into this view model.
            AccountGlobalCommands.AddAccount.UnregisterCommand(_addCommand);
            AccountGlobalCommands.EditAccount.UnregisterCommand(EditCommand);
            AccountGlobalCommands.DeleteAccount.UnregisterCommand(DeleteCommand);
        }

        #endregion
    }
}
