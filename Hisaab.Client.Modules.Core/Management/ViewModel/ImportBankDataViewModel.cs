/*
 * Window view model that reads a bank statement file into rows the user can tick, and then saves
 * the ticked rows as transactions. Prism navigation supplies the bank ("ID") and file path
 * ("Source") in OnNavigatedTo, which then calls LoadTransactions to fill Transactions. Save adds
 * each selected row through the transaction manager one by one. If every add succeeds, it closes
 * the view; otherwise it shows a message and keeps only the failed rows on screen for another try.
 * The lookup lists for the row editors (transaction types, tags, accounts) are each loaded on
 * first read and cached for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using System.Diagnostics.Contracts;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Management.ViewModel
{
    public class ImportBankDataViewModel : WindowViewModel, INavigationAware
    {
        #region Constructors

        /// <summary>
        /// Resolves every dependency from the service locator, so the locator must already be
        /// configured when the view creates this view model.
        /// </summary>
        public ImportBankDataViewModel()
            : this(ServiceLocator.Current.GetInstance<IDataManager>(),
            ServiceLocator.Current.GetInstance<ITransactionManager>(),
            ServiceLocator.Current.GetInstance<IAccountManager>(),
            ServiceLocator.Current.GetInstance<ITagManager>(), 
            ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        public ImportBankDataViewModel(IDataManager dataManager, ITransactionManager transactionManager,
            IAccountManager accountManager, ITagManager tagManager,ISession session)
        {
            // Each dependency is required to be non-null.
            Contract.Requires<ArgumentNullException>(dataManager != null);
            Contract.Requires<ArgumentNullException>(transactionManager != null);
            Contract.Requires<ArgumentNullException>(accountManager != null);
            Contract.Requires<ArgumentNullException>(tagManager != null);
            Contract.Requires<ArgumentNullException>(session != null);


            _dataManager = dataManager;
            _transactionManager = transactionManager;
            _accountManager = accountManager;
            _tagManager = tagManager;
            _session = session;

            Title = "Import Bank Data";
            Icon = new BitmapImage(
                    new Uri(@"pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/TransactionAdd.png"));
            ResizeMode = ResizeMode.CanResizeWithGrip;
        }

        #endregion

        #region private properties
        private readonly IDataManager _dataManager;
        private readonly ITransactionManager _transactionManager;
        private readonly IAccountManager _accountManager;
        private readonly ITagManager _tagManager;
        private readonly ISession _session;
        /// <summary>
        /// Rows on screen; load and save both replace the whole collection instead of editing it in
        /// place.
        /// </summary>
        private ObservableCollection<ImportTransaction> _transactions;
        private bool _selectAll;
        private Banks _selectedBank;
        private ObservableCollection<KeyValuePair<TransactionTypes, string>> _transactionTypes;
        private ObservableCollection<Model.Account> _accounts;

        #endregion

        #region Public Properties

        public ObservableCollection<ImportTransaction> Transactions
        {
            get
            {
                return _transactions;
            }
            set
            {
                RaisePropertyChangingEvent("Transactions");
                _transactions = value;
                RaisePropertyChangedEvent("Transactions");
            }
        }

        /// <summary>
        /// Plain property with no change notification; OnNavigatedTo sets it from the "Source"
        /// parameter before loading.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Setting this pushes the value onto every row, so Transactions must already be assigned.
        /// Ticking a single row does not update this flag.
        /// </summary>
        public bool SelectAll
        {
            get
            {
                return _selectAll;
            }
            set
            {
                RaisePropertyChangingEvent("SelectAll");
                _selectAll = value;
                RaisePropertyChangedEvent("SelectAll");
                foreach (var tran in Transactions)
                {
                    tran.Selected = value;
                }
            }
        }

        public Banks SelectedBank
        {
            get
            {
                return _selectedBank;
            }
            set
            {
                RaisePropertyChangingEvent("SelectedBank");
                _selectedBank = value;
                RaisePropertyChangedEvent("SelectedBank");
            }
        }

        /// <summary>
        /// Built on first read; LoadTransactionTypes assigns through the private setter, so change
        /// events fire during that first get.
        /// </summary>
        public ObservableCollection<KeyValuePair<TransactionTypes, string>> TransactionTypes
        {
            get
            {
                if (_transactionTypes == null)
                {
                    LoadTransactionTypes();
                }

                return _transactionTypes;
            }
            private set
            {
                RaisePropertyChangingEvent("TransactionTypes");
                _transactionTypes = value;
                RaisePropertyChangedEvent("TransactionTypes");
            }
        }

        /// <summary>
        /// Loaded once from the tag manager and mapped to client models; tags added later are not
        /// seen by this instance.
        /// </summary>
        public ObservableCollection<Model.Tag> TagTypes
        {
            get
            {
                if (_tagTypes == null)
                {
                    _tagTypes = new ObservableCollection<Model.Tag>(
                        _tagManager.List().Select(x => ObjectMapper.Map<Business.Entities.Tag, Model.Tag>(x)));
                }

                return _tagTypes;
            }
        }

        /// <summary>
        /// Lists only the logged-in user's accounts, by passing a filter entity that carries just
        /// the UserId, sorted by name before mapping.
        /// </summary>
        public ObservableCollection<Model.Account> Accounts
        {
            get
            {
                if (_accounts == null)
                {
                    _accounts =
                        new ObservableCollection<Model.Account>(
                            _accountManager.List(new Business.Entities.Account { UserId = _session.LoggedUser }).OrderBy(x => x.Name).Select(
                                x => ObjectMapper.Map<Business.Entities.Account, Model.Account>(x)));
                }

                return _accounts;
            }
        }

        #endregion

        #region Commands

        private ICommand _saveCommand;
        /// <summary>
        /// Backing cache for TagTypes; null until the first read.
        /// </summary>
        private ObservableCollection<Model.Tag> _tagTypes;

        /// <summary>
        /// Created on first access and reused; CanSave always returns true, so the command is
        /// always enabled.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new DelegateCommand(Save, CanSave);
                }

                return _saveCommand;
            }
        }

        /// <summary>
        /// Asks the data manager to parse FileName using the parser for SelectedBank, then maps
        /// each business transaction to an import row.
        /// </summary>
        public ObservableCollection<ImportTransaction> LoadTransactions()
        {
            try
            {
                return new ObservableCollection<ImportTransaction>(_dataManager.ImportBankData(FileName, SelectedBank).Select(x => ObjectMapper.Map<Business.Entities.Transaction, ImportTransaction>(x)));
            }
            catch (Exception ex)
            {
                // On any failure, shows the exception text, closes the view, and still returns an
                // empty collection so the caller never receives null.
                ServiceLocator.Current.GetInstance<IMessageBoxService>().Show(string.Format(Properties.Resources.ErrorImportData, ex.Message), Properties.Resources.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                CloseView();
                return new ObservableCollection<ImportTransaction>(); 
            }
        }

        /// <summary>
        /// A failed add does not stop the loop. Example: 5 rows, 3 ticked, 1 of them fails. The
        /// message is shown and the list becomes that 1 row; the 2 unticked rows are dropped as
        /// well.
        /// </summary>
        public void Save()
        {
            List<ImportTransaction> failedTransactions = new List<ImportTransaction>();
            bool hasFailures = false;
            foreach (ImportTransaction tran in Transactions)
            {
                if (tran.Selected)
                {
                    try
                    {
                        _transactionManager.Add(ObjectMapper.Map<ImportTransaction, Business.Entities.Transaction>(tran));                        
                    }
                    catch
                    {
                        // Kept so the user can correct and resave only the rows that did not go
                        // through.
                        failedTransactions.Add(tran);
                        hasFailures = true;
                    }
                }
            }

            if (hasFailures)
            {
                ServiceLocator.Current.GetInstance<IMessageBoxService>().Show(Properties.Resources.MessageErrorSavingBulkTransactions,
                                         Properties.Resources.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                CloseView();
            }
            // Runs on both paths; after a full success the list becomes empty.
            Transactions = new ObservableCollection<ImportTransaction>(failedTransactions);
        }

        #endregion

        #region Other public methods

        public bool CanSave()
        {
            return true;
        }

        /// <summary>
        /// Removes the view registered as "ImportBankData" from "SecondaryRegion"; does nothing if
        /// it is not there.
        /// </summary>
        public override void CloseView()
        {
            IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            IRegion region = regionManager.Regions["SecondaryRegion"];
            object view = region.GetView("ImportBankData");

            if (view != null)
            {
                region.Remove(view);
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters["ID"] != null)
            {
                // The "ID" value is parsed as an integer and cast to Banks; int.Parse throws on
                // text that is not numeric.
                SelectedBank = (Banks)int.Parse(navigationContext.Parameters["ID"]);
            }

            if(navigationContext.Parameters["Source"] != null)
            {
                FileName = navigationContext.Parameters["Source"];
            }

            // Runs after both parameters are applied, because loading reads FileName and
            // SelectedBank.
            Transactions = LoadTransactions();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new instance for each navigation instead of
            // reusing this one.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only Expanse and Income are offered, and each one's display text is its enum name.
        /// </summary>
        private void LoadTransactionTypes()
        {
            var transactionTypes = new List<KeyValuePair<TransactionTypes, string>>
            {
                new KeyValuePair<TransactionTypes, string>(Model.TransactionTypes.Expanse, Model.TransactionTypes.Expanse.ToString()),
                new KeyValuePair<TransactionTypes, string>(Model.TransactionTypes.Income, Model.TransactionTypes.Income.ToString())
            };

            TransactionTypes = new ObservableCollection<KeyValuePair<TransactionTypes, string>>(transactionTypes);
        }

        #endregion

    }
}
