using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using CommonServiceLocator;
using Hisaab.Common;

namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
    /// <summary>
    /// View model for the accounts summmary view
    /// </summary>
    public class AccountSummaryViewModel : TabViewModel
    {
        /// <summary>
        /// the account manager
        /// </summary>
        private readonly IAccountManager _accountManager;
        
        /// <summary>
        /// the current session
        /// </summary>
        private readonly ISession _session;
        
        /// <summary>
        /// the summary accessor backing field
        /// </summary>
        private AccountSummary _summary;

        /// <summary>
        /// the monthly totals accessor backing field
        /// </summary>
        private ObservableCollection<AccountMonthlyTotal> _monthlyTotals;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSummaryViewModel"/> class.
        /// </summary>
        /// <param name="account">The account.</param>
        public AccountSummaryViewModel(Model.Account account) :
            this(account, ServiceLocator.Current.GetInstance<IAccountManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSummaryViewModel"/> class.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="accountManager">The account manager.</param>
        /// <param name="session">The current session.</param>
        public AccountSummaryViewModel(Model.Account account, IAccountManager accountManager, ISession session)
        {
            // Account may be null, but the manager and session must not be.
            Contract.Requires<System.ArgumentNullException>(accountManager != null, "accountManager != null");
            Contract.Requires<System.ArgumentNullException>(session != null, "session != null");

            _accountManager = accountManager;
            // SelectedAccount is set before loading, since the monthly query below reads it.
            SelectedAccount = account;
            _session = session;
            // With a null account, Summary and MonthlyTotals stay null.
            if(account != null)
            {
                // Both queries are scoped to the logged-in user of the session.
                Summary = ObjectMapper.Map<Business.Entities.AccountSummary, Model.AccountSummary>(
                    _accountManager.GetAccountSummary(account.AccountId, _session.LoggedUser));

                var list = _accountManager.GetMonthlyBalanceSummary(SelectedAccount.AccountId, _session.LoggedUser);

                var clientList = list.Select(x => ObjectMapper.Map<Business.Entities.AccountMonthlyTotal, Model.AccountMonthlyTotal>(x));

                // The totals are wrapped in a new collection, which raises MonthlyTotals changed.
                MonthlyTotals = new ObservableCollection<Model.AccountMonthlyTotal>(clientList);
            }

        }
        
        /// <summary>
        /// Gets or sets the selected account.
        /// </summary>
        public Model.Account SelectedAccount
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the summary.
        /// </summary>
        public AccountSummary Summary
        {
            get { return _summary; }
            set
            {
                // Reference comparison skips the change event when the same summary is assigned
                // again.
                if (_summary != value)
                {
                    _summary = value;
                    RaisePropertyChangedEvent("Summary");
                }
            }
        }

        /// <summary>
        /// Gets or sets the monthly totals.
        /// </summary>
        public ObservableCollection<AccountMonthlyTotal> MonthlyTotals
        {
            get { return _monthlyTotals; }
            set
            {
                // Unlike Summary, this raises the changed event even when the same collection is
                // assigned.
                _monthlyTotals = value;
                RaisePropertyChangedEvent("MonthlyTotals");
            }
        }
    }
}
