/*
 * Edits one transaction, either new or existing, depending on the navigation parameters.
 * OnNavigatedTo loads the transaction by ID, or builds a new one dated today with the type taken
 * from the query, and then clears its Dirty flag. The save command adds or updates through the
 * transaction manager and reports the outcome in a message box. Account and tag lists load once
 * for the logged-in user, sorted by name. The type choices depend on IsNewTransaction, so Transfer
 * is offered only for new transactions. IsNavigationTarget lets Prism reuse an open editor that
 * already shows the requested ID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Transaction.ViewModel
{
    public class TransactionEditorViewModel : WindowViewModel, INavigationAware
    {
        #region Fields

        private readonly ITransactionManager _transactionManager;
        private readonly IAccountManager _accountManager;
        private readonly ITagManager _tagManager;
        private readonly ISession _session;
        private ICommand _saveCommand;
        private ObservableCollection<KeyValuePair<TransactionTypes, string>> _transactionTypes;
        private ObservableCollection<Client.Model.Account> _accounts;
        private Client.Model.Transaction _selectedTransaction;
        private bool _isNewTransaction;
        private ObservableCollection<Client.Model.Tag> _tags;

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves all four dependencies from the service locator before delegating to the main
        /// constructor.
        /// </summary>
        public TransactionEditorViewModel()
            :this(ServiceLocator.Current.GetInstance<ITransactionManager>(),
                ServiceLocator.Current.GetInstance<IAccountManager>(),
                ServiceLocator.Current.GetInstance<ITagManager>(),
                ServiceLocator.Current.GetInstance<ISession>())
        {   
        }

        public TransactionEditorViewModel(ITransactionManager transactionManager, IAccountManager accountManager, ITagManager tagManager,
            ISession session)
        {
            Contract.Requires<ArgumentNullException>(transactionManager != null, "transactionManager != null");
            Contract.Requires<ArgumentNullException>(accountManager != null, "accountManager != null");
            Contract.Requires<ArgumentNullException>(tagManager != null, "tagManager != null");
            Contract.Requires<ArgumentNullException>(session != null, "session != null");

            Title = "Transaction Editor";
            // A pack URI that loads a 16-pixel image resource from the Hisaab.Client.Common
            // assembly as the window icon.
            Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/TransactionGreen.png"));

            _transactionManager = transactionManager;
            _accountManager = accountManager;
            _tagManager = tagManager;
            _session = session;
        }

        #endregion

        #region Public Properties

        public IEnumerable<Client.Model.Transaction> Transactions
        {
            // Queries the manager with a null filter and maps the results again on every read.
            // Nothing is cached, and no user filter is applied.
            get { return _transactionManager.List(null).Select(x => x.Map<Business.Entities.Transaction, Client.Model.Transaction>()); }
        }

        public ObservableCollection<KeyValuePair<TransactionTypes, string>> TransactionTypes
        {
            get
            {
                // This builds the list only when nothing has loaded it yet. The new-transaction
                // path also calls LoadTransactionTypes directly, so the list reflects
                // IsNewTransaction being true.
                if (_transactionTypes == null)
                    LoadTransactionTypes();
                return _transactionTypes;
            }
            private set
            {
                // Changing and changed events are raised on every assignment, even when the value
                // is the same.
                RaisePropertyChangingEvent("TransactionTypes");
                _transactionTypes = value;
                RaisePropertyChangedEvent("TransactionTypes");
            }
        }

        public ObservableCollection<Client.Model.Account> Accounts
        {
            get
            {
                // Sorting by Name happens on the business entities, before they are mapped to
                // client models.
                if (_accounts == null)
                    _accounts = new ObservableCollection<Client.Model.Account>(
                        _accountManager.List(new Business.Entities.Account { UserId = _session.LoggedUser })
                            .OrderBy(x => x.Name)
                            .Select(x => x.Map<Business.Entities.Account, Client.Model.Account>())
                    );
                return _accounts;
            }
        }

        public ObservableCollection<Client.Model.Tag> Tags
        {
            get
            {
                if (_tags == null)
                    _tags = new ObservableCollection<Client.Model.Tag>(
                        _tagManager.List(new Business.Entities.Tag { UserId = _session.LoggedUser })
                            .OrderBy(x => x.Name)
                            .Select(x => x.Map<Business.Entities.Tag, Client.Model.Tag>())
                    );
                return _tags;
            }
        }

        public Client.Model.Transaction SelectedTransaction
        {
            get { return _selectedTransaction; }
            set
            {
                RaisePropertyChangingEvent("SelectedTransaction");
                _selectedTransaction = value;
                RaisePropertyChangedEvent("SelectedTransaction");
            }
        }

        public bool IsNewTransaction
        {
            get { return _isNewTransaction; }
            set
            {
                RaisePropertyChangingEvent("IsNewTransaction");
                _isNewTransaction = value;
                RaisePropertyChangedEvent("IsNewTransaction");
            }
        }

        public string DialogTypeString
        {
            // Derived purely from IsNewTransaction, for example "Add" right after navigating
            // without an ID.
            get { return IsNewTransaction ? "Add" : "Edit"; }
        }

        #endregion

        #region Bindable Commands

        public ICommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new DelegateCommand(SaveTransaction, CanSaveTransaction)); }
        }

        /// <summary>
        /// For a new transaction, Add returns the new ID, which is written back onto
        /// SelectedTransaction, and the flag is cleared. A second save therefore updates the record
        /// instead of inserting it again. Any exception from mapping or from the manager is caught
        /// and shown with its message, and it is not rethrown.
        /// </summary>
        public void SaveTransaction()
        {
            try
            {
                if (IsNewTransaction)
                {
                    var transactionId = _transactionManager.Add(SelectedTransaction.Map<Client.Model.Transaction, Business.Entities.Transaction>());
                    IsNewTransaction = false;
                    SelectedTransaction.TransactionId = transactionId;
                }
                else
                {
                    _transactionManager.Update(SelectedTransaction.Map<Client.Model.Transaction, Business.Entities.Transaction>());
                }
                ServiceLocator.Current.GetInstance<IMessageBoxService>()
                    .Show("Transaction saved successfully", "Hisaab", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception e)
            {
                ServiceLocator.Current.GetInstance<IMessageBoxService>()
                    .Show("Failure saving data" + Environment.NewLine + e.Message, "Hisaab", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        public bool CanSaveTransaction()
        {
            // This check always allows saving, so the command is never disabled.
            return true;
        }

        #endregion

        #region Overrides

        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            // An ID parameter means an existing transaction is being edited. Without one, a new
            // transaction is started.
            if (navigationContext.Parameters["ID"] != null)
            {
                IsNewTransaction = false;
                // int.Parse throws FormatException if the ID is not an integer. That exception is
                // not caught here.
                var transactionId = int.Parse(navigationContext.Parameters["ID"]);

                //Get Transaction
                SelectedTransaction = _transactionManager.GetById(transactionId).Map<Business.Entities.Transaction, Client.Model.Transaction>();
            }
            else
            {
                // Expanse is the default when no Type is given. If Type is present but does not
                // parse, Enum.TryParse sets type to the enum's default value rather than keeping
                // Expanse. For example, Type=Income yields Income.
                var type = Client.Model.TransactionTypes.Expanse;
                if(navigationContext.Parameters["Type"] != null)
                    Enum.TryParse(navigationContext.Parameters["Type"], out type);

                IsNewTransaction = true;
                // The new transaction gets today's date for both dates and an empty tag list.
                // IsTransferTransaction is true only when the type is Transfer.
                SelectedTransaction = new Client.Model.Transaction
                           {
                               Date = DateTime.Today,
                               LinkedTransactionDate = DateTime.Today,
                               Tags = new List<Client.Model.Tag>(),
                               TransactionType = type,
                               IsTransferTransaction = type == Client.Model.TransactionTypes.Transfer
                           };
                // Rebuilt after IsNewTransaction is set to true, so the Transfer option is
                // included.
                LoadTransactionTypes();
            }

            // Cleared last in both paths, so the setup done above leaves the model marked as not
            // dirty.
            SelectedTransaction.Dirty = false;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // The editor is reused only for a request whose ID equals the current transaction's
            // ID; for example, ID=42 reuses an editor already showing transaction 42. Requests
            // without an ID always get a new instance.
            if (navigationContext.Parameters["ID"] != null)
            {
                var transactionId = int.Parse(navigationContext.Parameters["ID"]);
                return transactionId == SelectedTransaction.TransactionId;
            }
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion

        #region Helper Methods

        private void LoadTransactionTypes()
        {
            // Each entry pairs an enum value with its display label. Expanse and Income are always
            // present.
            var items = new List<KeyValuePair<TransactionTypes, string>>
                            {
                                new KeyValuePair<TransactionTypes, string>(Client.Model.TransactionTypes.Expanse, "Expanse"), 
                                new KeyValuePair<TransactionTypes, string>(Client.Model.TransactionTypes.Income, "Income")
                            };
            // Transfer is offered only while the transaction is new. After a save clears
            // IsNewTransaction, the list keeps whatever was last loaded.
            if (IsNewTransaction)
                items.Add(new KeyValuePair<TransactionTypes, string>(Client.Model.TransactionTypes.Transfer, "Transfer"));

            // Assigned through the setter so bindings receive the changing and changed
            // notifications.
            TransactionTypes = new ObservableCollection<KeyValuePair<TransactionTypes, string>>(items);
        }

        #endregion
    }
}
