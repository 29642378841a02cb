/*
 * Backs an editor window for one account, either creating a blank account or loading a stored one,
 * depending on the navigation parameters. Prism calls OnNavigatedTo with an optional ID. With an
 * ID, the account is fetched through the account manager and mapped to the client model; without
 * one, a new account dated today is built. Saving maps the client model back to a business entity
 * and then adds it or updates it, and a successful add switches the editor into update mode.
 * Account types for the form are fetched once, on first read, and the view is neither reused
 * across navigations nor kept alive.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;


namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
    public class AccountEditorViewModel : WindowViewModel, INavigationAware, IRegionMemberLifetime
    {
        #region Data Member

        /// <summary>
        /// Supplies the logged-in user that is stamped on new accounts when they are saved.
        /// </summary>
        private readonly ISession _session;
        /// <summary>
        /// Loads an account by id on navigation, and adds or updates it on save.
        /// </summary>
        private readonly IAccountManager _accountManager;
        /// <summary>
        /// Source of the account type list; it is queried only on the first access to AccountTypes.
        /// </summary>
        private readonly ITypeManager _typeManager;

        /// <summary>
        /// Filled on the first read of AccountTypes and never reloaded for the life of this
        /// instance.
        /// </summary>
        private ObservableCollection<Hisaab.Client.Model.AccountType> _accountTypes;
        private Hisaab.Client.Model.Account _selectedAccount;
        private ICommand _saveCommand;

        #endregion Data Member

        #region Constructor

        /// <summary>
        /// Resolves all three dependencies from the service locator, so a container must be
        /// configured before this constructor runs; the other overload allows injecting them
        /// directly.
        /// </summary>
        public AccountEditorViewModel()
            : this(ServiceLocator.Current.GetInstance<IAccountManager>(), ServiceLocator.Current.GetInstance<ITypeManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        public AccountEditorViewModel(IAccountManager accountManager, ITypeManager typeManager, ISession session)
        {
            // Each dependency must be non-null; a null one breaks the contract with
            // ArgumentNullException.
            Contract.Requires<ArgumentNullException>(accountManager != null);
            Contract.Requires<ArgumentNullException>(typeManager != null);
            Contract.Requires<ArgumentNullException>(session != null);
            _accountManager = accountManager;
            _typeManager = typeManager;
            _session = session;
            Title = "Account Editor";
            // The icon is an image resource compiled into the Hisaab.Client.Common assembly and
            // addressed by a pack URI.
            Icon = new BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/account.png"));
        }

        #endregion Constructor

        #region INavigationAware Member

        /// <summary>
        /// An ID parameter selects edit mode: a URI carrying ID=42 loads account 42. Without it, a
        /// fresh account is created with today's date as its initial balance date.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters["ID"] != null)
            {
                IsNewAccount = false;
                // int.Parse throws FormatException when the ID parameter is not a plain integer.
                int id = int.Parse(navigationContext.Parameters["ID"]);
                SelectedAccount = ObjectMapper.Map<Hisaab.Business.Entities.Account, Hisaab.Client.Model.Account>(_accountManager.GetById(id));
            }
            else
            {
                IsNewAccount = true;
                SelectedAccount = new Model.Account
                                      {
                                          InitialBalanceDate = DateTime.Today
                                      };
            }
            // Reset after assignment so that the loaded or new account starts out unmodified.
            SelectedAccount.Dirty = false;
            // Asks WPF to re-evaluate CanExecute on commands such as SaveCommand now that the
            // account has changed.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Returning false makes Prism create a new editor instance for every navigation request
        /// instead of reusing this one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion INavigationAware Member

        #region Properties

        /// <summary>
        /// Null and the current instance are both ignored, so change notification fires only for a
        /// different, non-null account.
        /// </summary>
        public Hisaab.Client.Model.Account SelectedAccount
        {
            get { return _selectedAccount; }
            set
            {
                if (value != null && _selectedAccount != value)
                {
                    _selectedAccount = value;
                    RaisePropertyChangedEvent("SelectedAccount");
                }
            }
        }
        
        /// <summary>
        /// Built lazily: the first read queries the type manager and maps each business type to a
        /// client model, and later reads return that same collection.
        /// </summary>
        public ObservableCollection<Hisaab.Client.Model.AccountType> AccountTypes
        {
            get
            {
                if (_accountTypes == null)
                {
                    _accountTypes = new ObservableCollection<Hisaab.Client.Model.AccountType>(
                        from at in _typeManager.ListAccountTypes()
                        select (ObjectMapper.Map<Hisaab.Business.Entities.AccountType, Hisaab.Client.Model.AccountType>(at)));
                }
                return _accountTypes;
            }
        }

        /// <summary>
        /// True after navigation without an ID; SaveAccount sets it to false after the first add,
        /// so a second save becomes an update.
        /// </summary>
        public bool IsNewAccount { get; set; }

        #endregion Properties

        #region Command Properties

        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Created once and cached, so bindings always see the same command instance.
                    _saveCommand = new DelegateCommand(SaveAccount, CanSaveAccount);
                }
                return _saveCommand;
            }
        }

        #endregion Command Properties

        #region Command Methods

        public void SaveAccount()
        {
            // New accounts are stamped with the logged-in user before Add; an update keeps the
            // stored user. Once added, the account keeps its new id and the next save updates it.
            if (IsNewAccount)
            {
                SelectedAccount.UserId = _session.LoggedUser;
                SelectedAccount.AccountId = _accountManager.Add(ObjectMapper.Map<Hisaab.Client.Model.Account, Hisaab.Business.Entities.Account>(SelectedAccount));
                IsNewAccount = false;
            }
            else
                _accountManager.Update(ObjectMapper.Map<Hisaab.Client.Model.Account, Hisaab.Business.Entities.Account>(SelectedAccount));
        }

        /// <summary>
        /// Always true, so the command itself never disables saving.
        /// </summary>
        public bool CanSaveAccount()
        {
            return true;
        }

        /// <summary>
        /// False tells Prism to remove this view from its region once it is deactivated instead of
        /// keeping it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion Command Methods
    }
}
