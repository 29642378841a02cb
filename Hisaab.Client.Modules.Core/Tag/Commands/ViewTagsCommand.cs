/*
 * Navigates the main workspace region to the tags view and, when navigation succeeds, announces it
 * through the event aggregator. CanExecute always returns true, and its change notifications are
 * handed to WPF's CommandManager.
 */
using System;
using System.Windows.Input;
using Hisaab.Client.Common.Events;
using Hisaab.Client.Modules.Core.Tag.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Tag.Commands
{
	public class ViewTagsCommand : ICommand
	{
		private readonly TagViewButtonViewModel _viewModel;

		public ViewTagsCommand(TagViewButtonViewModel viewModel)
		{
			_viewModel = viewModel;
		}

		#region ICommand Members

		/// <summary>
		/// Handlers attach to the global RequerySuggested event, which WPF raises as input changes.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public void Execute(object parameter)
		{
			var service = ServiceLocator.Current.GetInstance<IRegionManager>();
			service.RequestNavigate("WorkspaceRegion",
				new Uri("Tags", UriKind.Relative), NavigationCompleted);
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		#endregion

		/// <summary>
		/// The payload is "TagsTab", the ribbon tab of the view navigated to.
		/// </summary>
		private void NavigationCompleted(NavigationResult result)
		{
			// Result is a nullable bool, so the null test must come first or the cast would throw.
			if (result.Result != null && (bool)result.Result)
				ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<NavigationCompletedEvent>().Publish(TagModule.TagsTab);
		}
	}
}
