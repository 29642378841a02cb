/*
 * Shows a summary pane that pairs each of the logged-in user's accounts with a decimal total. On
 * construction it takes the account manager and session, registers its refresh command with the
 * application-wide refresh command and loads the totals. Refresh asks the manager for the user's
 * totals, maps each entity key to a client account model and replaces AccountTotals with a new
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Input;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Model;
using Hisaab.Common;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Account.ViewModel
{
	public class AccountSideBarViewModel : ViewModelBase
	{
		private readonly ISession _session;
		private readonly IAccountManager _accountManager;
		private ObservableCollection<KeyValue<Client.Model.Account, decimal>> _accountTotals;
		private ICommand _refreshCommand;

		/// <summary>
		/// Both services come from the global service locator, which must already be configured.
		/// </summary>
		public AccountSideBarViewModel()
			:this(ServiceLocator.Current.GetInstance<IAccountManager>(), ServiceLocator.Current.GetInstance<ISession>())
		{}

		public AccountSideBarViewModel(IAccountManager accountManager, ISession session)
		{
			Contract.Requires<ArgumentNullException>(accountManager != null);
			Contract.Requires<ArgumentNullException>(session != null);
			Title = "Account Summary";

			_accountManager = accountManager;
			_session = session;
			GlobalCommands.Refresh.RegisterCommand(RefreshCommand);

			Refresh();
		}

		#region Properties
		public ICommand RefreshCommand
		{
			get
			{
				if (_refreshCommand == null)
					_refreshCommand = new DelegateCommand(Refresh);
				return _refreshCommand;
			}
		}

		public ObservableCollection<KeyValue<Client.Model.Account, decimal>> AccountTotals
		{
			get { return _accountTotals; }
			set
			{
				// There is no equality check, so every assignment raises a change and each refresh
				// rebinds the pane.
				_accountTotals = value;
				RaisePropertyChangedEvent("AccountTotals");
			}
		}

		#endregion

		#region Methods
		public void Refresh()
		{
			// The projection is deferred and runs once, when the new collection copies it below.
			var accountTotals= _accountManager.GetAccountTotals(_session.LoggedUser).Select(x => new KeyValue<Client.Model.Account, decimal>() {Key = ObjectMapper.Map<Business.Entities.Account, Client.Model.Account>(x.Key), Value=x.Value});

			AccountTotals = new ObservableCollection<KeyValue<Client.Model.Account, decimal>>(accountTotals);
		}
		#endregion
	}
}
