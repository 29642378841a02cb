/*
 * Sends the workspace region to the targets view and, after a successful navigation, publishes a
 * completion event. The command can always run, and its requery notifications are handed to
 * CommandManager.
 */
using System;
using System.Windows.Input;
using Hisaab.Client.Common.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Target.Commands
{
	public class ViewTargetsCommand : ICommand
	{
		#region ICommand Members

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public void Execute(object parameter)
		{
			// The region manager is fetched from the service locator on each execution.
			var service = ServiceLocator.Current.GetInstance<IRegionManager>();
			service.RequestNavigate("WorkspaceRegion", 
				new Uri("Targets", UriKind.Relative), NavigationCompleted);
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Publishes "TargetsTab" only after a successful navigation. A null or false result
		/// publishes nothing.
		/// </summary>
		private void NavigationCompleted(NavigationResult result)
		{
			// Testing for null before the cast keeps a missing result from throwing.
			if(result.Result!=null && (bool)result.Result)
				ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NavigationCompletedEvent>().Publish(TargetModule.TargetsTabName);
		}
	}
}
