using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Input;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Common.Commands;
using Hisaab.Client.Common.Services;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Hisaab.Common;

namespace Hisaab.Client.Modules.Core.Target.ViewModel
{
    /// <summary>
    /// View model for the target editor view
    /// </summary>
    public class TargetEditorViewModel : WindowViewModel, INavigationAware
    {
        #region Fields


        /// <summary>
        /// The target manager instance
        /// </summary>
        private readonly ITargetManager _targetManager;

        /// <summary>
        /// The tag manager instance
        /// </summary>
        private readonly ITagManager _tagManager;

        /// <summary>
        /// The account manager instance
        /// </summary>
        private readonly IAccountManager _accountManager;

        /// <summary>
        /// The client side selected target instance
        /// </summary>
        private Model.Target _selectedTarget;

        /// <summary>
        /// The save command backed feild
        /// </summary>
        private Microsoft.Practices.Prism.Commands.DelegateCommand _saveCommand;

        /// <summary>
        /// The collection of tags for picklists
        /// </summary>
        private ObservableCollection<Model.Tag> _tags;

        /// <summary>
        /// The collection of accounts for picklist.
        /// </summary>
        private ObservableCollection<Model.Account> _accounts;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetEditorViewModel"/> class.
        /// </summary>
        public TargetEditorViewModel() : this(ServiceLocator.Current.GetInstance<ITargetManager>(),
                                              ServiceLocator.Current.GetInstance<ITagManager>(),
                                              ServiceLocator.Current.GetInstance<IAccountManager>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetEditorViewModel"/> class.
        /// </summary>
        /// <param name="targetManager">The target manager.</param>
        /// <param name="tagManager">The tag manager.</param>
        /// <param name="accountManager">The account manager.</param>
        public TargetEditorViewModel(ITargetManager targetManager, ITagManager tagManager, IAccountManager accountManager)
        {
            // Each manager is required, so a null argument fails here rather than at first use in
            // a picklist getter or in Save.
            Contract.Requires<ArgumentNullException>(targetManager != null, "targetManager != null");
            Contract.Requires<ArgumentNullException>(tagManager != null, "tagManager != null");
            Contract.Requires<ArgumentNullException>(accountManager != null, "accountManager != null");

            _targetManager = targetManager;
            _tagManager = tagManager;
            _accountManager = accountManager;

            Title = "Target Editor";
            // The pack URI loads the icon from the Hisaab.Client.Common assembly, so the image
            // must stay a resource there.
            Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/target.png"));
        }

        #endregion

        #region  Properties


        /// <summary>
        /// Gets or sets a value indicating whether this instance is new target.
        /// </summary>
        /// <value><c>true</c> if this instance is new target; otherwise, <c>false</c>.</value>
        public bool IsNewTarget
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a string representation of whether the current target is being added as new or getting edited.
        /// </summary>
        public string DialogTypeString
        {
            // Drives the dialog caption, so IsNewTarget must be set before the view binds to this
            // value.
            get { return IsNewTarget ? "Add" : "Edit"; }
        }

        /// <summary>
        /// Gets or sets the selected target.
        /// </summary>
        public Model.Target SelectedTarget
        {
            get
            {
                return _selectedTarget;
            }
            set
            {
                _selectedTarget = value;
                // Raised on every set, even when the same target is assigned again.
                RaisePropertyChangedEvent("SelectedTarget");
            }
        }

        /// <summary>
        /// Gets or sets the tags.
        /// </summary>
        public ObservableCollection<Model.Tag> Tags
        {
            get
            {
                // The list is loaded once on first read; tags added later do not appear until a
                // new view model is made.
                if (_tags == null)
                {
                    _tags = new ObservableCollection<Model.Tag>(_tagManager.List(null).Select(x=>ObjectMapper.Map<Hisaab.Business.Entities.Tag,Model.Tag>(x)));
                }
                return _tags;
            }
        }

        /// <summary>
        /// Gets or sets the accounts.
        /// </summary>
        public ObservableCollection<Model.Account> Accounts
        {
            get
            {
                if (_accounts == null)
                {
                    // Loaded once on first read, like Tags, and mapped from business entities to
                    // client models.
                    _accounts = new ObservableCollection<Model.Account>(_accountManager.List(null).Select(x=>ObjectMapper.Map<Hisaab.Business.Entities.Account,Model.Account>(x)));
                }

                return _accounts;
            }
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // Save is bound without a can-execute check, so the button stays enabled and
                    // validity is tested inside Save.
                    _saveCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(Save);
                }
                return _saveCommand;
            } 
        }

        /// <summary>
        /// Saves the currently selected target.
        /// </summary>
        public void Save()
        {
            // A non-blank Error string stops the save silently, and SelectedTarget must already be
            // set by navigation or this throws.
            if (!string.IsNullOrWhiteSpace(SelectedTarget.Error))
            {
                // Error model invaid
                return;
            }

            // The flag chosen during navigation decides between Add and Update, so an edited
            // target is never added twice; an added target keeps its new id and is then updated.
            if (IsNewTarget)
            {
                SelectedTarget.Id = _targetManager.Add(ObjectMapper.Map<Model.Target,Hisaab.Business.Entities.Target>(SelectedTarget));
                IsNewTarget = false;
            }
            else
            {
                _targetManager.Update(ObjectMapper.Map<Model.Target, Hisaab.Business.Entities.Target>(SelectedTarget));
            }

        }
        #endregion

        #region INavigationAware Members

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A present ID parameter means edit mode; without one a blank target is created.
            if (navigationContext.Parameters["ID"] != null)
            {
                IsNewTarget = false;
                // int.Parse throws on a non-numeric ID, so callers must pass a plain integer.
                var targetId = int.Parse(navigationContext.Parameters["ID"]);
                SelectedTarget = ObjectMapper.Map<Hisaab.Business.Entities.Target, Model.Target>(_targetManager.GetById(targetId));
                // A freshly loaded target starts clean, so only later edits mark it dirty.
                SelectedTarget.Dirty = false;
            }
            else
            {
                IsNewTarget = true;
                // A new target starts on today's date.
                SelectedTarget = new Model.Target { Dirty = true, TargetDate = DateTime.Today }; // Set dirty to true, since this is a new target.
            }
        }

        /// <summary>
        /// Determines whether this instance [can navigate to] the specified navigation context.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns> false - indicating that a new view model has to be loaded </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new view and view model on each navigation, so
            // state never carries over.
            return false;
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unused since the view moel cannot be re used.
        }
        #endregion
    }
}
