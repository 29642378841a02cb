using System;
using System.Windows.Input;
using Hisaab.Client.Common.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Transaction.Commands
{
	public class ViewTransactionsCommand : ICommand
	{
		#region ICommand Members

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		/// <summary>
		/// Navigates the shared "WorkspaceRegion" to the view registered under the name
		/// "Transactions".
		/// </summary>
		public void Execute(object parameter)
		{
			var service = ServiceLocator.Current.GetInstance<IRegionManager>();
			service.RequestNavigate("WorkspaceRegion",
				new Uri("Transactions", UriKind.Relative), NavigationCompleted);
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Result is nullable, so the null check must come first. Only a navigation that succeeded
		/// publishes "TransactionsTab" to the listeners of NavigationCompletedEvent.
		/// </summary>
		private void NavigationCompleted(NavigationResult result)
		{
			if (result.Result != null && (bool) result.Result)
				ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NavigationCompletedEvent>().Publish(TransactionModule.TransactionsTab);
		}
	}
}
