/*
 * Drives the tags tab, listing tags from the tag manager, tracking the selected one, and
 * supporting edit, delete and refresh. The list loads lazily on the first read of Tags, and each
 * refresh replaces it wholesale. Navigating to the tab shows the matching ribbon tab and registers
 * this instance's commands with the shared composite commands in TagGlobalCommands, so ribbon
 * buttons reach it. Navigating away unregisters those same instances. Edit opens the tag editor in
 * the secondary region by id; delete asks for confirmation, then removes the tag from storage and
 * from the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Fluent;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Services;
using Hisaab.Client.Modules.Core.Properties;
using Hisaab.Client.Modules.Core.Tag.Commands;
using Hisaab.Common;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Tag.ViewModel
{
    public class TagsViewModel : TabViewModel, INavigationAware
    {
        #region Data Member

        /// <summary>
        /// Supplies the tag data shown in this tab and performs deletions.
        /// </summary>
        private readonly ITagManager _tagManager;
        private Hisaab.Client.Model.Tag _selectedTag;
        /// <summary>
        /// Null until the first read of Tags or a refresh; after that it is replaced, never reset
        /// to null.
        /// </summary>
        private ObservableCollection<Hisaab.Client.Model.Tag> _tags;
        /// <summary>
        /// The command fields are filled on first use and then kept, so OnNavigatedFrom unregisters
        /// the very instances that were registered.
        /// </summary>
        private ICommand _editCommand;
        private ICommand _deleteCommand;
        private ICommand _refreshCommand;
        /// <summary>
        /// Kept so that OnNavigatedFrom can unregister the exact instance registered in
        /// OnNavigatedTo; a new one is created on each navigation to the tab.
        /// </summary>
        private AddTagCommand _addTagCommand;

        #endregion Data Member

        #region Constructor

        /// <summary>
        /// Resolves the tag manager from the service locator, so a container must be configured
        /// first.
        /// </summary>
        public TagsViewModel() : this(ServiceLocator.Current.GetInstance<ITagManager>())
        {
        }

        public TagsViewModel(ITagManager tagManager)
        {
            Contract.Requires<ArgumentNullException>(tagManager != null);
            _tagManager = tagManager;
            Title = "Tags";
        }

        #endregion Constructor

        #region Properties

        public ObservableCollection<Hisaab.Client.Model.Tag> Tags
        {
            get
            {
                // The first read triggers a load through RefreshList, which assigns the collection
                // through the private setter.
                if (_tags == null)
                {
                    RefreshList();
                }
                return _tags;
            }
            private set
            {
                // Notifies only when a different collection is assigned; RefreshList always builds
                // a new one, so every refresh notifies.
                if (value != _tags)
                {
                    _tags = value;
                    RaisePropertyChangedEvent("Tags");
                }
            }
        }

        public Hisaab.Client.Model.Tag SelectedTag
        {
            get
            {
                return _selectedTag;
            }
            set
            {
                // Raises the changing event before the assignment and the changed event after it,
                // even when the value is unchanged.
                RaisePropertyChangingEvent("SelectedTag");
                _selectedTag = value;
                RaisePropertyChangedEvent("SelectedTag");
            }
        }

        #endregion Properties

        #region Command Properties

        /// <summary>
        /// Not public, so WPF bindings cannot reach it; it is exposed by registering it with
        /// TagGlobalCommands.EditTag.
        /// </summary>
        protected ICommand EditCommand
        {
            get
            {
                if (_editCommand == null)
                {
                    _editCommand = new DelegateCommand(EditTag, CanEditTag);
                }
                return _editCommand;
            }
        }

        protected ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new DelegateCommand(DeleteTag, CanDeleteTag);
                }
                return _deleteCommand;
            }
        }

        protected ICommand RefreshCommand
        {
            get
            {
                if (_refreshCommand == null)
                {
                    // No CanExecute delegate is given, so refresh is always enabled.
                    _refreshCommand = new DelegateCommand(RefreshList);
                }
                return _refreshCommand;
            }
        }

        #endregion Command Properties

        #region Command Method

        /// <summary>
        /// Does nothing without a selection, because CanEditTag never blocks the command. For TagId
        /// 7 the relative URI becomes TagEditor?ID=7, which is requested in SecondaryRegion.
        /// </summary>
        public void EditTag()
        {
            if (SelectedTag != null)
            {
                IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
                // The invariant culture keeps the id digits free of culture-specific formatting.
                Uri tagEditor = new Uri(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TagEditor", new UriQuery{{"ID", SelectedTag.TagId.ToString(CultureInfo.InvariantCulture)}}), UriKind.Relative);
                regionManager.RequestNavigate("SecondaryRegion", tagEditor);
            }
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it asks a Yes/No question over the main
        /// window and, only on Yes, deletes through the manager and then drops the item from the
        /// bound list.
        /// </summary>
        public void DeleteTag()
        {
            if (SelectedTag != null)
            {
                IMessageBoxService messageBoxService = ServiceLocator.Current.GetInstance<IMessageBoxService>();
                ISession session = ServiceLocator.Current.GetInstance<ISession>();

                var messageBoxResult = messageBoxService.Show(session.Application.MainWindow, Resources.Message_Tag_Delete_Confirmation,
                                                          Resources.ApplicationName,
                                                          MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    _tagManager.Delete(ObjectMapper.Map<Hisaab.Client.Model.Tag, Hisaab.Business.Entities.Tag>(SelectedTag));
                    // Removal follows the manager call, so if Delete throws, the tag stays in the
                    // list.
                    Tags.Remove(SelectedTag);
                }
            }
        }

        public bool CanEditTag()
        {
            return true;
        }

        public bool CanDeleteTag()
        {
            return true;
        }

        /// <summary>
        /// Maps each business tag to a client model, materialises the result with ToList and swaps
        /// in a new collection. SelectedTag is left as it was.
        /// </summary>
        public void RefreshList()
        {
            IEnumerable<Hisaab.Client.Model.Tag> tags = from tag in _tagManager.List() select ObjectMapper.Map<Hisaab.Business.Entities.Tag, Hisaab.Client.Model.Tag>(tag);
            Tags = new ObservableCollection<Hisaab.Client.Model.Tag>(tags.ToList());
        }

        #endregion Command Method

        #region INavigationAwre Member

        /// <summary>
        /// Shows the TagsTab ribbon tab, then registers this instance's commands with the shared
        /// composite commands so the ribbon buttons act on this tab.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            Uri ribbonTabUri = new Uri("TagsTab", UriKind.Relative);
            regionManager.RequestNavigate("RibbonRegion", ribbonTabUri);

            _addTagCommand = new AddTagCommand();
            TagGlobalCommands.AddTag.RegisterCommand(_addTagCommand);
            TagGlobalCommands.EditTag.RegisterCommand(EditCommand);
            TagGlobalCommands.DeleteTag.RegisterCommand(DeleteCommand);
            TagGlobalCommands.RefreshTag.RegisterCommand(RefreshCommand);
        }

        /// <summary>
        /// True lets Prism reuse this instance for every navigation to the tags view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Unregisters the same instances registered in OnNavigatedTo, so an inactive tab's
        /// commands stop answering the ribbon buttons.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            TagGlobalCommands.AddTag.UnregisterCommand(_addTagCommand);
            TagGlobalCommands.EditTag.UnregisterCommand(EditCommand);
            TagGlobalCommands.DeleteTag.UnregisterCommand(DeleteCommand);
            TagGlobalCommands.RefreshTag.UnregisterCommand(RefreshCommand);
        }

        #endregion INavigationAwre Member
    }
}
