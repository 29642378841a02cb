/*
 * Drives a transactions tab that queries transactions either for one account or for one tag. The
 * query applies the sort, a month range and income/expense switches, and the tab exposes the
 * results plus per-tag and per-type chart totals. Every filter or sort setter re-runs RefreshList,
 * which takes the account query when the account id is positive and the tag query otherwise. The
 * navigation parameters ID and TagId choose the mode and decide whether an existing instance is
 * reused. While the tab is active, its edit, delete and refresh commands are registered with the
 * transaction composite commands.
 */
#region << Using >>

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Common;
using TransactionTypes = Hisaab.Client.Model.TransactionTypes;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

#endregion

namespace Hisaab.Client.Modules.Core.Transaction.ViewModel
{
    /// <summary>
    /// ViewModel for <see cref="View.Transactions"/>
    /// </summary>
    public class TransactionsViewModel : TabViewModel, INavigationAware
    {
        #region << Private Member Variables >>

        private readonly ITransactionManager _transactionManager;
        private readonly IAccountManager _accountManager;
        private Model.Transaction _selectedTransaction;
        private ObservableCollection<Model.Transaction> _transactions;
        private ObservableCollection<KeyValuePair<int, decimal>> _expanseChartData;
        private ObservableCollection<KeyValuePair<TransactionTypes, decimal>> _comparisonChartData;
        /// <summary>
        /// These defaults give newest-first ordering by date until another sort is chosen.
        /// </summary>
        private OrderByType _sortOrder = OrderByType.Descending;
        private SortByType _sortBy = SortByType.Date;
        /// <summary>
        /// A positive value selects the account query in RefreshList. Zero or a negative value,
        /// such as the -1 set by the constructor or by a tag navigation, selects the tag query.
        /// </summary>
        private int _filterAccountId;
        /// <summary>
        /// 0 means from the first day of the current month, a negative value means no lower date
        /// bound, and a positive N means the last N months; see GetFilterStartDate.
        /// </summary>
        private int _filterMonth;
        private bool _showIncome;
        private bool _showExpanse;
        /// <summary>
        /// When false, the account is fixed by navigation and RefreshList puts the account name in
        /// the title.
        /// </summary>
        private bool _allowChangeAccount;
        private ICommand _refreshCommand;
        private ICommand _editCommand;
        private ICommand _deleteCommand;
        /// <summary>
        /// Tag id used by the tag query whenever no positive account id is set; it starts at 0.
        /// </summary>
        private int _filterTagId;

        #endregion

        #region << Costructor >>

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionsViewModel"/> class.
        /// </summary>
        public TransactionsViewModel()
            : this(ServiceLocator.Current.GetInstance<ITransactionManager>(), ServiceLocator.Current.GetInstance<IAccountManager>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionsViewModel"/> class.
        /// </summary>
        /// <param name="transactionManager">The transaction manager.</param>
        /// <param name="accountManager">The account manager.</param>
        public TransactionsViewModel(ITransactionManager transactionManager, IAccountManager accountManager)
        {
            Contract.Requires<ArgumentNullException>(transactionManager != null);
            Contract.Requires<ArgumentNullException>(accountManager != null);

            _transactionManager = transactionManager;
            _accountManager = accountManager;

            // Activation changes register or unregister this view's commands with the transaction
            // composite commands; see OnActiveChanged.
            IsActiveChanged += OnActiveChanged;

            // Each of these three setters runs RefreshList, so construction queries three times.
            // The first query runs with incomes still off, because ShowIncome is set second.
            // Setting the account to -1 sends the final query down the tag branch with tag 0.
            ShowExpanse = true;
            ShowIncome = true;
            SelectedQueryAccount = -1;
        }

        #endregion

        #region << Public Properties >>

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public ICommand RefreshCommand
        {
            // Cached so the same instance is registered with, and later unregistered from, the
            // global and transaction refresh commands.
            get { return _refreshCommand ?? (_refreshCommand = new DelegateCommand(RefreshList)); }
        }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        /// <value>The edit command.</value>
        public ICommand EditCommand
        {
            get
            {
                // Cached as a DelegateCommand; SelectedTransaction and OnPropertyChanged cast it
                // to that type to raise CanExecuteChanged.
                return _editCommand ?? (_editCommand = new DelegateCommand(EditTransaction, CanEditTransaction));
            }
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <value>The delete command.</value>
        public ICommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new DelegateCommand(DeleteTransaction, CanDeleteTransaction));
            }
        }

        /// <summary>
        /// Gets the loaded transactions.
        /// </summary>
        /// <value>The loaded transactions.</value>
        public ObservableCollection<Model.Transaction> Transactions
        {
            get
            {
                // The first read loads data when nothing has been loaded yet.
                if (_transactions == null)
                {
                    RefreshList();
                }
                return _transactions;
            }
            private set
            {
                // This is a reference comparison. RefreshList builds a new collection in both of
                // its branches, so each refresh raises the change event.
                if (value != _transactions)
                {
                    _transactions = value;
                    RaisePropertyChangedEvent("Transactions");
                }
            }
        }

        public ObservableCollection<KeyValuePair<int, decimal>> ExpanseChartData
        {
            get
            {
                // Only the account branch of RefreshList assigns this. After a tag query it stays
                // null, and every read here while it is null runs RefreshList again.
                if (_expanseChartData == null)
                {
                    RefreshList();
                }
                return _expanseChartData;
            }
            private set
            {
                if (value != _expanseChartData)
                {
                    _expanseChartData = value;
                    RaisePropertyChangedEvent("ExpanseChartData");
                }
            }
        }

        public ObservableCollection<KeyValuePair<TransactionTypes, decimal>> ComparisonChartData
        {
            get
            {
                // Like the expense chart data, this is filled only by the account branch of
                // RefreshList.
                if (_comparisonChartData == null)
                {
                    RefreshList();
                }
                return _comparisonChartData;
            }
            private set
            {
                if (value != _comparisonChartData)
                {
                    _comparisonChartData = value;
                    RaisePropertyChangedEvent("ComparisonChartData");
                }
            }
        }

        /// <summary>
        /// Gets the selected transaction.
        /// </summary>
        /// <value>The selected transaction.</value>

        public Model.Transaction SelectedTransaction
        {
            get
            {
                return _selectedTransaction;
            }
            set
            {
                RaisePropertyChangingEvent("SelectedTransaction");
                _selectedTransaction = value;
                // CanExecuteChanged is then raised on the edit and delete commands, so bound
                // buttons are enabled only while a transaction is selected.
                RaisePropertyChangedEvent("SelectedTransaction");
                ((DelegateCommand)EditCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)DeleteCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the sort by.
        /// </summary>
        /// <value>The sort by.</value>
        public SortByType SortBy
        {
            get { return _sortBy; }
            set
            {
                RaisePropertyChangingEvent("SortBy");
                _sortBy = value;
                RaisePropertyChangedEvent("SortBy");
                // There is no equality check, so assigning the current value still re-queries. The
                // filter properties below behave the same way.
                RefreshList();
            }
        }

        /// <summary>
        /// Gets the sort order.
        /// </summary>
        /// <value>The sort order.</value>
        public OrderByType SortOrder
        {
            get { return _sortOrder; }
            set
            {
                RaisePropertyChangingEvent("SortOrder");
                _sortOrder = value;
                RaisePropertyChangedEvent("SortOrder");
                RefreshList();
            }
        }

        /// <summary>
        /// Gets or sets the account to query
        /// </summary>
        public int SelectedQueryAccount
        {
            get { return _filterAccountId; }
            set
            {
                RaisePropertyChangingEvent("SelectedQueryAccount");
                // The backing field is written before the refresh, so the new id is used. A
                // positive id switches RefreshList to the account query.
                _filterAccountId = value;
                RaisePropertyChangedEvent("SelectedQueryAccount");
                RefreshList();
            }
        }

        public int SelectedQueryTag
        {
            get { return _filterTagId; }
            set
            {
                RaisePropertyChangingEvent("SelectedQueryTag");
                _filterTagId = value;
                RaisePropertyChangedEvent("SelectedQueryTag");
                RefreshList();
            }
        }

        /// <summary>
        /// Gets or sets Transaction month
        /// </summary>
        public int MonthFilter
        {
            get { return _filterMonth; }
            set
            {
                RaisePropertyChangingEvent("MonthFilter");
                _filterMonth = value;
                RaisePropertyChangedEvent("MonthFilter");
                RefreshList();
            }
        }

        /// <summary>
        /// Gets or sets whether to show incomes
        /// </summary>
        public bool ShowIncome
        {
            get { return _showIncome; }
            set
            {
                RaisePropertyChangingEvent("ShowIncome");
                _showIncome = value;
                RaisePropertyChangedEvent("ShowIncome");
                RefreshList();
            }
        }

        /// <summary>
        /// Gets or sets whether to show expanse
        /// </summary>
        public bool ShowExpanse
        {
            get { return _showExpanse; }
            set
            {
                RaisePropertyChangingEvent("ShowExpanse");
                _showExpanse = value;
                RaisePropertyChangedEvent("ShowExpanse");
                RefreshList();
            }
        }

        /// <summary>
        /// Gets or sets whether the queried account can be changed
        /// </summary>
        public bool AllowChangeAccount
        {
            get { return _allowChangeAccount; }
            set
            {
                // Unlike the other setters, this one does not refresh. It must be set before the
                // account id for the title to reflect it, and OnNavigatedTo follows that order.
                RaisePropertyChangingEvent("AllowChangeAccount");
                _allowChangeAccount = value;
                RaisePropertyChangedEvent("AllowChangeAccount");
            }
        }

        #endregion
        #region << Public Methods >>

        /// <summary>
        /// Refreshes the list.
        /// </summary>

        public void RefreshList()
        {
            // The account id selects the mode. A positive id queries that account and computes the
            // chart data and title; anything else queries by _filterTagId and updates only the
            // transaction list.
            if (SelectedQueryAccount > 0)
            {
                // The date range runs from GetFilterStartDate up to today. The sort and the
                // income/expense switches come from the properties.
                var filter = new TransactionFilter
                {
                    SortBy = SortBy,
                    OrderBy = SortOrder,
                    StartDate = GetFilterStartDate(),
                    EndDate = DateTime.Today,
                    IncludeExpanse = ShowExpanse,
                    IncludeIncome = ShowIncome
                };
                // Inside this branch the id is positive, so the account id is passed rather than
                // null. Each business entity is mapped to the client model.
                var transactions = _transactionManager.FilteredList(filter, SelectedQueryAccount >= 0 ? (int?)SelectedQueryAccount : null).Select(x => ObjectMapper.Map<Business.Entities.Transaction, Model.Transaction>(x));
                Transactions = new ObservableCollection<Model.Transaction>(transactions.ToList());

                // Each transaction's amount is added to every tag it carries, so a transaction
                // with two tags counts toward both. For example, 50 tagged 3 and 7 plus 20 tagged
                // 3 give {3: 70, 7: 50}. Untagged transactions add nothing.
                var tagTotals = new Dictionary<int, decimal>();

                foreach (var transaction in transactions)
                {
                    foreach (var tag in transaction.Tags)
                    {
                        if (tagTotals.ContainsKey(tag.TagId))
                        {
                            tagTotals[tag.TagId] = tagTotals[tag.TagId] + transaction.Amount;
                        }
                        else
                        {
                            tagTotals.Add(tag.TagId, transaction.Amount);
                        }
                    }
                }

                // Sums the amounts per transaction type over the loaded list. For example, two
                // entries of one type for 30 and 20 yield a single pair with 50.
                var typeTotals = Transactions
                    .GroupBy(t => t.TransactionType)
                    .Select(g => new KeyValuePair<TransactionTypes, decimal>(g.Key, g.Sum(s => s.Amount)));

                ExpanseChartData = new ObservableCollection<KeyValuePair<int, decimal>>(tagTotals);
                ComparisonChartData = new ObservableCollection<KeyValuePair<TransactionTypes, decimal>>(typeTotals);

                // When the account is fixed by navigation, the title names it. It falls back to
                // the plain title when GetById returns null.
                if (!AllowChangeAccount)
                {
                    var account = _accountManager.GetById(SelectedQueryAccount);
                    Title = account == null ? "Transactions" : "Transactions for " + account.Name;
                }
                else
                {
                    Title = "Transactions";
                }
            }
            else
            {
                var filter = new TransactionFilter
                {
                    SortBy = SortBy,
                    OrderBy = SortOrder,
                    StartDate = GetFilterStartDate(),
                    EndDate = DateTime.Today,
                    IncludeExpanse = ShowExpanse,
                    IncludeIncome = ShowIncome
                };

                // This branch leaves the chart data and the title as they were.
                var transactions = _transactionManager.FilteredListByTag(filter, _filterTagId).Select(x => ObjectMapper.Map<Business.Entities.Transaction, Model.Transaction>(x));
                Transactions = new ObservableCollection<Model.Transaction>(transactions.ToList());
            }
        }


        /// <summary>
        /// Checks if transaction can be edited
        /// </summary>
        /// <returns></returns>
        public bool CanEditTransaction()
        {
            return SelectedTransaction != null;
        }

        /// <summary>
        /// Edit Transaction
        /// </summary>
        public void EditTransaction()
        {
            var manager = ServiceLocator.Current.GetInstance<IRegionManager>();

            Uri uri;

            // The id is formatted with the invariant culture, so the query value does not depend
            // on the user's locale. Prism's UriQuery renders as ?ID=5 for id 5, giving
            // TransactionEditor?ID=5.
            var uriQuery = new UriQuery { { "ID", SelectedTransaction.TransactionId.ToString(CultureInfo.InvariantCulture) } };

            uri = new Uri("TransactionEditor" + uriQuery, UriKind.Relative);

            // Opens the editor in the secondary region. SelectedTransaction is dereferenced above;
            // when invoked through the command, the CanEditTransaction guard keeps it non-null.
            manager.RequestNavigate("SecondaryRegion", uri);
        }

        /// <summary>
        /// Checks if transaction can be deleted
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteTransaction()
        {
            return SelectedTransaction != null;
        }

        /// <summary>
        /// Deletes the transaction.
        /// </summary>
        public void DeleteTransaction()
        {
            var messageService = ServiceLocator.Current.GetInstance<IMessageBoxService>();
            var session = ServiceLocator.Current.GetInstance<ISession>();

            // The dialog is owned by the main window, and only a Yes answer deletes.
            var result = messageService.Show(session.Application.MainWindow, "Are you sure you want to delete selected transaction?", "Hisaab", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                // The client model is mapped back to a business entity for deletion. The list is
                // then re-queried so the removed row disappears.
                _transactionManager.Delete(ObjectMapper.Map<Model.Transaction, Business.Entities.Transaction>(SelectedTransaction));
                RefreshList();
            }
        }

        /// <summary>
        /// Sorts the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public void Sort(object obj)
        {
            SortByType sortBy;
            // Parses case-insensitively. On failure, TryParse leaves the default enum value, which
            // is then applied.
            Enum.TryParse(obj.ToString(), true, out sortBy);
            // The setter already runs RefreshList, and the call after it queries once more.
            SortBy = sortBy;
            RefreshList();
        }

        /// <summary>
        /// Orders the by.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public void OrderBy(object obj)
        {
            OrderByType sortOrder;
            // Uses the same case-insensitive parse and double refresh as Sort.
            Enum.TryParse(obj.ToString(), true, out sortOrder);
            SortOrder = sortOrder;
            RefreshList();
        }

        /// <summary>
        /// Filters the months.
        /// </summary>
        /// <param name="months">The months.</param>
        public void FilterByMonth(object months)
        {
            // int.Parse throws for a non-numeric parameter. The value follows GetFilterStartDate's
            // meaning: for example, 3 gives the last three months and -1 gives all dates.
            MonthFilter = int.Parse(months.ToString());
            RefreshList();
        }

        /// <summary>
        /// Can relate the transaction.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public bool CanRelateTransaction(object obj)
        {
            // The parameter is ignored; only a selection is required.
            return SelectedTransaction != null;
        }

        #endregion

        #region << INavigationAware >>

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Registered with the global refresh on each navigation to this view, reused or new,
            // and unregistered in OnNavigatedFrom.
            GlobalCommands.Refresh.RegisterCommand(RefreshCommand);

            // Prism returns null for an absent query key, which is how the three cases below are
            // told apart.
            var accountId = navigationContext.Parameters["ID"];
            var tagId = navigationContext.Parameters["TagId"];

            if (accountId != null)
            {
                // AllowChangeAccount is set first because it does not refresh, whereas the account
                // setter does. The refresh that follows then titles the tab with the account name.
                AllowChangeAccount = false;
                SelectedQueryAccount = int.Parse(accountId);
            }
            else if (tagId != null)
            {
                AllowChangeAccount = false;
                // Written to the field, bypassing the setter, so no account refresh runs here. The
                // tag setter's refresh then takes the tag branch.
                _filterAccountId = -1;
                SelectedQueryTag = int.Parse(tagId);
            }
            else
            {
                // With no parameters, the account stays changeable and no refresh is triggered
                // here.
                AllowChangeAccount = true;
            }
        }

        /// <summary>
        /// Determines whether the specified navigation context is navigation target.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>
        ///   <c>true</c> if the specified navigation context is navigation target; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            var accountId = navigationContext.Parameters["ID"];
            var tagId = navigationContext.Parameters["TagId"];

            // An account request reuses this instance only for the same account id, and a tag
            // request only for the same tag id. A request with neither parameter gets a new view.
            if (accountId != null)
                return int.Parse(accountId) == _filterAccountId;

            return tagId != null && int.Parse(tagId) == _filterTagId;
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            GlobalCommands.Refresh.UnregisterCommand(RefreshCommand);
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // On any dependency property change, this asks WPF to re-query command states and
            // explicitly re-evaluates edit and delete.
            CommandManager.InvalidateRequerySuggested();

            ((DelegateCommand)EditCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)DeleteCommand).RaiseCanExecuteChanged();
        }

        private void OnActiveChanged(object sender, EventArgs e)
        {
            // When this tab becomes active, it becomes the transactions ribbon's context and takes
            // over the shared edit, delete and refresh commands. When it goes inactive, it
            // releases them, so the ribbon buttons act on the active tab.
            if (IsActive)
            {
                TransactionsTabViewModel.Instance.ContextViewModel = this;

                TransactionGlobalCommands.EditTransaction.RegisterCommand(EditCommand);
                TransactionGlobalCommands.DeleteTransaction.RegisterCommand(DeleteCommand);
                TransactionGlobalCommands.RefreshTransaction.RegisterCommand(RefreshCommand);
            }
            else
            {
                TransactionGlobalCommands.EditTransaction.UnregisterCommand(EditCommand);
                TransactionGlobalCommands.DeleteTransaction.UnregisterCommand(DeleteCommand);
                TransactionGlobalCommands.RefreshTransaction.UnregisterCommand(RefreshCommand);
            }
        }

        #endregion

        private DateTime GetFilterStartDate()
        {
            if (MonthFilter == 0)
            {
                // 0 means the current month: adding -(Day - 1) days gives the 1st. For example, on
                // day 17 it adds -16 days.
                return DateTime.Today.AddDays(-DateTime.Today.Day + 1);
            }
            if (MonthFilter < 0)
            {
                // A negative filter removes the lower bound.
                return DateTime.MinValue;
            }
            // A positive N starts N calendar months before today. For example, 3 covers the range
            // from the same day three months back up to today.
            return DateTime.Today.AddMonths(-MonthFilter);
        }
    }
}
