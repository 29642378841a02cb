/*
 * Shared view model for the transactions contextual tab: it exposes the account list used by the
 * tab, loaded lazily from the account manager and ending with an "All Accounts" entry, plus a
 * command that reloads it. A single instance is reached through the static Instance property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Input;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Transaction.ViewModel
{
    public class TransactionsTabViewModel : ContextualTabViewModel
    {
        private readonly IAccountManager _accountManager;

        private static TransactionsTabViewModel instance;
        private ObservableCollection<Model.Account> _accounts;
        private ICommand _refreshCommand;

        /// <summary>
        /// Internal constructors keep outside code on Instance; this one resolves the account
        /// manager from the service locator.
        /// </summary>
        internal TransactionsTabViewModel()
            : this(ServiceLocator.Current.GetInstance<IAccountManager>())
        {
        }

        internal TransactionsTabViewModel(IAccountManager accountManager)
        {
            Contract.Requires<ArgumentNullException>(accountManager != null);

            _accountManager = accountManager;
        }

        public static TransactionsTabViewModel Instance
        {
            // Created on first access and reused afterwards.
            get { return instance = instance ?? new TransactionsTabViewModel(); }
        }

        public ICommand RefreshCommand
        {
            get { return _refreshCommand = _refreshCommand ?? new DelegateCommand(OnRefresh); }
        }

        public ObservableCollection<Model.Account> Accounts
        {
            get
            {
                // The first read triggers a load, so the list is filled without an explicit
                // refresh.
                if (_accounts == null)
                    OnRefresh();

                return _accounts;
            }

            set
            {
                RaisePropertyChangingEvent("Accounts");
                _accounts = value;
                RaisePropertyChangedEvent("Accounts");
            }
        }

        private void OnRefresh()
        {
            var accounts = _accountManager.List().Select(x => ObjectMapper.Map<Business.Entities.Account, Model.Account>(x)).ToList();
            // Appended after the mapped accounts, so it is always the last item; its AccountId and
            // AccountType are both -1.
            accounts.Add(new Model.Account { AccountId = -1, AccountType = -1, Name = "All Accounts" });
            Accounts = new ObservableCollection<Model.Account>(accounts);
        }
    }
}
