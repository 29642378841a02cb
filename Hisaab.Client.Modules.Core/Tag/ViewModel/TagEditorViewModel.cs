namespace Hisaab.Client.Modules.Core.Tag.ViewModel
{
    #region Using Directives

    using System;
    using System.Diagnostics.Contracts;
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

    #endregion Using Directives

    /// <summary>
    /// This class provides logic to handle ui activities related to tags
    /// </summary>
    public class TagEditorViewModel : WindowViewModel, INavigationAware
    {
        #region Private Member Variables

        private readonly ITagManager _tagManager;
        private readonly ISession _session;
        private Tag _selectedTag;
        private DelegateCommand _saveCommand;

        #endregion Private Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TagEditorViewModel"/> class.
        /// Required from Design Time support for ViewModel and Designer Support
        /// </summary>
        public TagEditorViewModel()
            : this(ServiceLocator.Current.GetInstance<ITagManager>(), ServiceLocator.Current.GetInstance<ISession>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagEditorViewModel"/> class.
        /// </summary>
        /// <param name="tagManager">The tag manager.</param>
        /// <param name="session">The session.</param>
        public TagEditorViewModel(ITagManager tagManager, ISession session)
        {
            // Both dependencies are required; the parameterless constructor resolves them through
            // the service locator.
            Contract.Requires<ArgumentNullException>(tagManager != null, "tagManager != null");
            Contract.Requires<ArgumentNullException>(session != null, "session != null");

            Title = "Tag Editor";
            Icon = new BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/tag.png"));

            this._tagManager = tagManager;
            this._session = session;
        }

        #endregion Constructor

        #region Public Interface

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new tag.
        /// </summary>
        /// <value><c>true</c> if this instance is new tag; otherwise, <c>false</c>.</value>
        public bool IsNewTag { get; set; }

        /// <summary>
        /// Gets the type of the edit dialog.
        /// </summary>
        /// <value>The type of the edit dialog.</value>
        public string DialogTypeString
        {
            get
            {
                // Drives the dialog caption, so IsNewTag must be set before the view reads it.
                if (IsNewTag)
                {
                    return "Add";
                }
                else
                {
                    return "Edit";
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected tag.
        /// </summary>
        /// <value>The selected tag.</value>
        public Tag SelectedTag
        {
            get
            {
                return this._selectedTag;
            }
            set
            {
                // Raises the change only when a different instance is assigned, so reassigning the
                // same tag does not notify the binding.
                if (this._selectedTag != value)
                {
                    this._selectedTag = value;
                    this.RaisePropertyChangedEvent("SelectedTag");
                }
            }
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <value>
        /// The save command.
        /// </value>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Created on first access so the same command instance is returned to every
                    // binding.
                    _saveCommand = new DelegateCommand(Save, CanSave);
                }
                return _saveCommand;
            }
        }

        #endregion Public Properties

        #region Public Members

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            if (IsNewTag)
            {
                // A new tag is stamped with the logged-in user before mapping, so the business
                // entity carries the owner; updates keep the owner already loaded. Once added,
                // the tag keeps its new id and the next save updates it.
                this.SelectedTag.UserId = this._session.LoggedUser;
                this.SelectedTag.TagId = this._tagManager.Add(ObjectMapper.Map<Model.Tag, Business.Entities.Tag>(this.SelectedTag));
                this.IsNewTag = false;
            }
            else
            {
                this._tagManager.Update(ObjectMapper.Map<Model.Tag, Business.Entities.Tag>(this.SelectedTag));
            }
        }

        /// <summary>
        /// Determines whether this instance can save.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can save; otherwise, <c>false</c>.
        /// </returns>
        public bool CanSave()
        {
            // Save is offered only for a changed tag with no validation error; until OnNavigatedTo
            // sets SelectedTag there is nothing to save.
            return this.SelectedTag != null && this.SelectedTag.Dirty && (string.IsNullOrWhiteSpace(this.SelectedTag["Name"]));
        }

        #endregion Public Members

        #region INavigationAware Members

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (navigationContext.Parameters["ID"] != null)
            {
                this.IsNewTag = false;
                // A non-numeric ID throws a FormatException here; only a present ID selects edit
                // mode, and an absent one starts a new tag.
                int tagId = int.Parse(navigationContext.Parameters["ID"]);
                this.SelectedTag = ObjectMapper.Map<Business.Entities.Tag, Model.Tag>(this._tagManager.GetById(tagId));
            }
            else
            {
                this.IsNewTag = true;
                this.SelectedTag = new Tag();
            }
            // Cleared after loading so that setting the properties during mapping or construction
            // does not count as an edit; CanSave stays false until the user changes something.
            this.SelectedTag.Dirty = false;
            // Any later edit marks the tag changed and has Save checked again.
            this.SelectedTag.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName != "Dirty")
                {
                    this.SelectedTag.Dirty = true;
                }
                ((DelegateCommand)this.SaveCommand).RaiseCanExecuteChanged();
            };
        }

        /// <summary>
        /// Determines whether this instance [is navigation target] the specified navigation context.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [is navigation target] the specified navigation context; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a fresh editor for every navigation instead of
            // reusing an open one, so each tag gets its own instance.
            return false;
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion INavigationAware Members

        #endregion Public Interface
    }
}
