/*
 * Loads the logged user's per-account totals and per-account monthly balance history for a
 * dashboard tab. Both collections are rebuilt from the account manager when the view model is
 * constructed and whenever the refresh command runs. Each rebuild replaces the collection object,
 * so bindings learn of it through the property setters' change events. While the view is navigated
 * to, the cached refresh command is registered with the application's global refresh composite
 * command, and it is removed again on navigation away.
 */
#region << Using >>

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
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
#endregion

namespace Hisaab.Client.Modules.Core.Dashboard.ViewModel
{
    /// <summary>
    /// ViewModel for the dashboard
    /// </summary>
    public class DashboardViewModel : TabViewModel, INavigationAware
    {
        #region << Private Member Variables >>

        /// <summary>
        /// Supplies the logged user whose accounts are queried. When the parameterless constructor
        /// is used, both dependencies come from the service locator.
        /// </summary>
        private readonly ISession _session;
        private readonly IAccountManager _accountManager;
        /// <summary>
        /// Pairs each account, mapped to the client model, with its total. It is replaced as a
        /// whole on every refresh rather than edited in place.
        /// </summary>
        private ObservableCollection<Hisaab.Common.KeyValue<Model.Account, decimal>> _accountTotals;
        /// <summary>
        /// Holds one series per account, titled with the account name and containing that account's
        /// monthly totals.
        /// </summary>
        private ObservableCollection<AccountHistoryData> _monthlyTotals;
        private ICommand _refreshCommand;

        #endregion

        #region << Costructor >>

        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardViewModel"/> class.
        /// </summary>
        public DashboardViewModel()
            : this(ServiceLocator.Current.GetInstance<IAccountManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardViewModel"/> class.
        /// </summary>
        /// <param name="accountManager">The account manager.</param>
        /// <param name="session">The session.</param>
        public DashboardViewModel(IAccountManager accountManager, ISession session)
        {
            Contract.Requires<ArgumentNullException>(accountManager != null);
            Contract.Requires<ArgumentNullException>(session != null);

            Title = "Dashboard";

            _accountManager = accountManager;
            _session = session;

            // Data is loaded here, so the view has totals before any refresh command is issued.
            // Both fields must be assigned before this call.
            Refresh();
        }
        #endregion

        #region << Public Properties >>

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public ICommand RefreshCommand
        {
            // Created once and cached, so the instance that OnNavigatedTo registers is the same
            // one that OnNavigatedFrom can unregister.
            get { return _refreshCommand ?? (_refreshCommand = new DelegateCommand(Refresh)); }
        }

        /// <summary>
        /// Gets the account totals.
        /// </summary>
        /// <value>The account totals.</value>
        public ObservableCollection<Hisaab.Common.KeyValue<Model.Account, decimal>> AccountTotals
        {
            get { return _accountTotals; }
            set
            {
                _accountTotals = value;
                RaisePropertyChangedEvent("AccountTotals");
            }
        }

        public ObservableCollection<AccountHistoryData> MonthlyTotals
        {
            get { return _monthlyTotals; }
            set
            {
                _monthlyTotals = value;
                RaisePropertyChangedEvent("MonthlyTotals");
            }
        }

        #endregion

        #region << Public Methods >>

        public void Refresh()
        {
            // Each business account key is mapped to the client model and its total is copied
            // unchanged. The projection is deferred and is consumed by the collection constructor
            // below.
            var totals = _accountManager.GetAccountTotals(_session.LoggedUser).Select(x => new Hisaab.Common.KeyValue<Model.Account, decimal> { Key = ObjectMapper.Map<Business.Entities.Account, Model.Account>(x.Key), Value = x.Value });

            AccountTotals = new ObservableCollection<Hisaab.Common.KeyValue<Model.Account, decimal>>(totals);

            var monthlyTotalsList = new List<AccountHistoryData>();

            var monthlyTotals = _accountManager.GetAllAccountBalance(_session.LoggedUser);

            // Each entry yields one AccountHistoryData. For example, an account with three monthly
            // totals becomes a series of three mapped items titled with that account's name.
            foreach (var total in monthlyTotals)
            {
                var list = new AccountHistoryData
                {
                    Title = total.Key.Name
                };

                foreach (var balance in total.Value)
                {
                    list.Add(ObjectMapper.Map<Business.Entities.AccountMonthlyTotal, Model.AccountMonthlyTotal>(balance));
                }

                monthlyTotalsList.Add(list);
            }

            // Assigned through the property so the change event fires and charts bind to the new
            // collection.
            MonthlyTotals = new ObservableCollection<AccountHistoryData>(monthlyTotalsList);
        }

        #endregion
        #region << INavigationAware >>

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Hooks this view's refresh into the global refresh command only while the view is
            // displayed.
            GlobalCommands.Refresh.RegisterCommand(RefreshCommand);
        }

        /// <summary>
        /// A dashboard still in the region is reused for every navigation request.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            GlobalCommands.Refresh.UnregisterCommand(RefreshCommand);
        }

        #endregion
    }
}
