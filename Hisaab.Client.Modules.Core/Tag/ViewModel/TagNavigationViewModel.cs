/*
 * Lists the logged-in user's tags in a navigation pane and opens the transactions view filtered by
 * whichever tag is selected. The list is loaded in the constructor and reloaded through
 * RefreshCommand, which is registered with the global refresh command. Selecting a tag navigates
 * the workspace region to a Transactions uri carrying that tag's id and records the uri in
 * LastNavigatedUri.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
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
using Hisaab.Client.Model;

namespace Hisaab.Client.Modules.Core.Tag.ViewModel
{
	public class TagNavigationViewModel : NavigationViewModel
	{

		private readonly ITagManager _tagManager;
		private readonly ISession _session;
		private Model.Tag _selectedTag;
		private ObservableCollection<Model.Tag> _tags;
		private ICommand _refreshCommand;

		public TagNavigationViewModel()
			: this(ServiceLocator.Current.GetInstance<ITagManager>(), ServiceLocator.Current.GetInstance<ISession>())
		{
		}

		public TagNavigationViewModel(ITagManager tagManager, ISession session)
		{
			Contract.Requires(tagManager != null, "tagManager != null");
			Contract.Requires(session != null, "session != null");
			_tagManager = tagManager;
			_session = session;
			Title = "Tags";
			Image = new BitmapImage(
			   new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/Tag.png"));

			ImageSmall = new BitmapImage(
			   new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Tag.png"));
			// Registering with the composite command makes the application-wide refresh also
			// reload this list.
			GlobalCommands.Refresh.RegisterCommand(RefreshCommand);

			//Load the data
			this.RefreshList();
		}


		public ICommand RefreshCommand
		{
			get
			{
				if (_refreshCommand == null)
					_refreshCommand = new DelegateCommand(RefreshList);
				return _refreshCommand;
			}
		}

		public ObservableCollection<Model.Tag> Tags
		{
			get { return _tags; }
			private set
			{
				// A reference comparison. RefreshList always builds a new collection, so each
				// refresh raises the change notification.
				if (value == _tags) return;
				_tags = value;
				RaisePropertyChangedEvent("Tags");
			}
		}

		public Model.Tag SelectedTag
		{
			get { return _selectedTag; }
			set
			{
				// Assigning the tag that is already selected does nothing, so it does not trigger
				// another navigation.
				if (_selectedTag == value) return;
				_selectedTag = value;
				RaisePropertyChangedEvent("SelectedTag");
				OnTagChanged();
			}
		}

		public void RefreshList()
		{
			// Only tags whose UserId matches the session's logged user are requested. They are
			// sorted by name before being mapped to client models, and the new collection replaces
			// the old one as a whole.
			Tags =
				 new ObservableCollection<Model.Tag>(
					  _tagManager.List(new Business.Entities.Tag { UserId = _session.LoggedUser }).
							OrderBy(x => x.Name).
							Select(x => ObjectMapper.Map<Business.Entities.Tag, Model.Tag>(x)));

		}

		#region Private Methods



		private void OnTagChanged()
		{
			// Clearing the selection leaves the workspace where it is.
			if (SelectedTag != null)
			{
				var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
				// The id is formatted with the invariant culture, so the query text does not vary
				// by locale. For example, TagId 7 gives the location Transactions?TagId=7.
				var query = new UriQuery { { "TagId", SelectedTag.TagId.ToString(System.Globalization.CultureInfo.InvariantCulture) } };
				var newLocation = new Uri("Transactions" + query, UriKind.RelativeOrAbsolute);

				regionManager.RequestNavigate("WorkspaceRegion", newLocation);
				LastNavigatedUri = newLocation;
			}

		}

		#endregion
	}
}
