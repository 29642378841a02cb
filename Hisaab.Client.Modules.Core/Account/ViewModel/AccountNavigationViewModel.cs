/*
 * Lists the logged-in user's accounts in a navigation pane and opens the transactions workspace
 * for whichever account the user picks. The constructor takes the account manager and session,
 * sets the pane's title and both icons, and registers its refresh command with the
 * application-wide refresh command. It then loads the list at once. Each refresh asks the manager
 * for accounts filtered by the session's user and maps them into client models held in Accounts.
 * Setting SelectedAccount to a non-null account navigates the workspace region with that account's
 * id in the query.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Common;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
	public class AccountNavigationViewModel : NavigationViewModel
	{
		private readonly ISession _session;
		private readonly IAccountManager _accountManager;

		private ObservableCollection<Client.Model.Account> _accounts;
		private Client.Model.Account _selectedAccount;
		private ICommand _refreshCommand;
		
		/// <summary>
		/// Both services are resolved from the global service locator, so the locator must already
		/// be configured when this view model is created, for example from XAML.
		/// </summary>
		public AccountNavigationViewModel():this(ServiceLocator.Current.GetInstance<IAccountManager>(), ServiceLocator.Current.GetInstance<ISession>())
		{
		}

		public AccountNavigationViewModel(IAccountManager accountManager, ISession session)
		{
			Contract.Requires<ArgumentNullException>(accountManager != null);
			Contract.Requires<ArgumentNullException>(session != null);

			_accountManager = accountManager;
			_session = session;

			Title = "Accounts";
			Image = new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/Account.png", UriKind.Absolute));
			ImageSmall = new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Account.png", UriKind.Absolute));
			// Reading RefreshCommand here creates the command. The getter caches it, so the
			// instance registered globally is the same one later exposed for binding.
			GlobalCommands.Refresh.RegisterCommand(RefreshCommand);
			OnRefresh();
		}

		public ICommand RefreshCommand
		{
			get
			{
				if (_refreshCommand == null)
					_refreshCommand = new DelegateCommand(OnRefresh);
				return _refreshCommand;
			}
		}
		public ObservableCollection<Client.Model.Account> Accounts
        {
			get { return _accounts; }
			private set
			{
				// Each refresh builds a new collection, so this reference check always passes
				// after a refresh and the pane rebinds.
				if (value != _accounts)
				{
					_accounts = value;
					RaisePropertyChangedEvent("Accounts");
				}
			}
		}

		public Client.Model.Account SelectedAccount
		{
			get { return _selectedAccount; }
			set
			{
				if (value != _selectedAccount)
				{
					_selectedAccount = value;
					RaisePropertyChangedEvent("SelectedAccount");
					// Navigation runs only when the selection actually changes; reassigning the
					// same account does not reopen the workspace.
					OnAccountSelected();
				}
			}
		}
		
		private void OnRefresh()
		{
			var accounts = _accountManager.List(new Business.Entities.Account() {UserId = _session.LoggedUser });
			Accounts = new ObservableCollection<Client.Model.Account>(accounts.Select(x=> ObjectMapper.Map<Business.Entities.Account, Client.Model.Account>(x)));
		}

		public void OnAccountSelected()
		{
			if (SelectedAccount != null)
			{
				var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();

				// For AccountId 42 the invariant culture gives "ID=42", so the target becomes
				// "Transactions?ID=42" whatever the user's locale.
				var query = new UriQuery {{"ID", SelectedAccount.AccountId.ToString(CultureInfo.InvariantCulture)}};

				var uri = new Uri("Transactions" + query, UriKind.RelativeOrAbsolute);
				regionManager.RequestNavigate("WorkspaceRegion", uri);
				LastNavigatedUri = uri;
			}
		}
	}
}
