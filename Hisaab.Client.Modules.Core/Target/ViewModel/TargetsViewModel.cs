/*
 * Drives the targets tab: it lists targets from the target manager, tracks the selected one, and
 * offers edit, delete and refresh. The list is loaded on the first read of Targets and replaced by
 * each refresh. Navigating to the tab shows the TargetsTab ribbon tab and registers this
 * instance's commands with the composite commands in TargetGlobalCommands. Navigating away
 * unregisters the same command instances, so they must stay cached between the two calls. Edit
 * opens the target editor in the secondary region by id, and delete confirms with the user before
 * removing the target from storage and from the list.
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
using Hisaab.Client.Modules.Core.Target.Commands;
using Hisaab.Common;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Target.ViewModel
{
    public class TargetsViewModel : TabViewModel, INavigationAware
    {
        #region Data Member

        /// <summary>
        /// Supplies the target data shown in this tab and performs deletions.
        /// </summary>
        private readonly ITargetManager _targetManager;
        private Hisaab.Client.Model.Target _selectedTarget;
        /// <summary>
        /// Null until the first read of Targets or a refresh, after which it always holds a
        /// collection unless the public setter assigns null.
        /// </summary>
        private ObservableCollection<Hisaab.Client.Model.Target> _targets;
        /// <summary>
        /// These command fields are filled lazily and then reused, which lets OnNavigatedFrom
        /// unregister the same objects OnNavigatedTo registered.
        /// </summary>
        private ICommand _editCommand;
        private ICommand _deleteCommand;
        private ICommand _refreshCommand;
        /// <summary>
        /// Holds the add command registered in OnNavigatedTo so the same instance can be
        /// unregistered; each navigation to the tab creates a new one.
        /// </summary>
        private AddTargetCommand _addTargetCommand;

        #endregion Data Member

        #region Constructor

        /// <summary>
        /// Resolves the target manager from the service locator, so a container must be configured
        /// before this constructor runs.
        /// </summary>
        public TargetsViewModel() : this(ServiceLocator.Current.GetInstance<ITargetManager>())
        {
        }

        public TargetsViewModel(ITargetManager targetManager)
        {
            // A null target manager breaks the contract with ArgumentNullException.
            Contract.Requires<ArgumentNullException>(targetManager != null);
            _targetManager = targetManager;
            Title = "Targets";
        }

        #endregion Constructor

        #region Properties

        public ObservableCollection<Hisaab.Client.Model.Target> Targets
        {
            get
            {
                // The first read loads the list through RefreshList, which assigns it via the
                // setter.
                if (_targets == null)
                {
                    RefreshList();
                }
                return _targets;
            }
            // Public and unconditional: both changing and changed events fire on every assignment,
            // including the same collection or null.
            set
            {
                RaisePropertyChangingEvent("Targets");
                _targets = value;
                RaisePropertyChangedEvent("Targets");
            }
        }

        public Hisaab.Client.Model.Target SelectedTarget
        {
            get
            {
                return _selectedTarget;
            }
            set
            {
                // Notifies before and after the assignment even when the same target is set again.
                RaisePropertyChangingEvent("SelectedTarget");
                _selectedTarget = value;
                RaisePropertyChangedEvent("SelectedTarget");
            }
        }

        #endregion Properties

        #region Command Properties

        /// <summary>
        /// Not public, so WPF bindings cannot reach it; the ribbon reaches it through
        /// TargetGlobalCommands.EditTarget instead.
        /// </summary>
        protected ICommand EditCommand
        {
            get
            {
                if (_editCommand == null)
                {
                    _editCommand = new DelegateCommand(EditTarget, CanEditTarget);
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
                    _deleteCommand = new DelegateCommand(DeleteTarget, CanDeleteTarget);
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
                    // Built without a CanExecute delegate, so refresh is always enabled.
                    _refreshCommand = new DelegateCommand(RefreshList);
                }
                return _refreshCommand;
            }
        }

        #endregion Command Properties

        #region Command Method

        /// <summary>
        /// Guards the selection itself, because CanEditTarget always returns true. For Id 12 the
        /// relative URI is TargetEditor?ID=12, requested in SecondaryRegion.
        /// </summary>
        public void EditTarget()
        {
            if (SelectedTarget != null)
            {
                IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
                // Formatting with the invariant culture keeps the id digits the same regardless of
                // the user's locale.
                Uri targetEditor = new Uri(string.Format(CultureInfo.InvariantCulture, "{0}{1}", "TargetEditor", new UriQuery{{"ID", SelectedTarget.Id.ToString(CultureInfo.InvariantCulture)}}), UriKind.Relative);
                regionManager.RequestNavigate("SecondaryRegion", targetEditor);
            }
        }

        /// <summary>
        /// Does nothing without a selection; otherwise a Yes/No confirmation is shown over the main
        /// window, and only Yes deletes the target.
        /// </summary>
        public void DeleteTarget()
        {
            if (SelectedTarget != null)
            {
                IMessageBoxService messageBoxService = ServiceLocator.Current.GetInstance<IMessageBoxService>();
                ISession session = ServiceLocator.Current.GetInstance<ISession>();

                var messageBoxResult = messageBoxService.Show(session.Application.MainWindow, Resources.Message_Target_Delete_Confirmation,
                                                          Resources.ApplicationName,
                                                          MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    _targetManager.Delete(ObjectMapper.Map<Hisaab.Client.Model.Target, Hisaab.Business.Entities.Target>(SelectedTarget));
                    // The manager call comes first, so if Delete throws, the target remains in the
                    // list.
                    Targets.Remove(SelectedTarget);
                }
            }
        }

        public bool CanEditTarget()
        {
            return true;
        }

        public bool CanDeleteTarget()
        {
            return true;
        }

        /// <summary>
        /// Maps each business target to a client model, materialises the list and assigns a new
        /// collection; SelectedTarget is not cleared.
        /// </summary>
        public void RefreshList()
        {
            IEnumerable<Hisaab.Client.Model.Target> targets = from target in _targetManager.List() select ObjectMapper.Map<Hisaab.Business.Entities.Target, Hisaab.Client.Model.Target>(target);
            Targets = new ObservableCollection<Hisaab.Client.Model.Target>(targets.ToList());
        }

        #endregion Command Method

        #region INavigationAwre Member

        /// <summary>
        /// Shows the TargetsTab ribbon tab, then registers this instance's commands so the shared
        /// ribbon buttons act on this tab.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            Uri ribbonTabUri = new Uri("TargetsTab", UriKind.Relative);
            regionManager.RequestNavigate("RibbonRegion", ribbonTabUri);

            _addTargetCommand = new AddTargetCommand();
            TargetGlobalCommands.AddTarget.RegisterCommand(_addTargetCommand);
            TargetGlobalCommands.EditTarget.RegisterCommand(EditCommand);
            TargetGlobalCommands.DeleteTarget.RegisterCommand(DeleteCommand);
            TargetGlobalCommands.RefreshTarget.RegisterCommand(RefreshCommand);
        }

        /// <summary>
        /// True lets Prism reuse this instance whenever the targets view is navigated to again.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Unregistering the cached instances stops the ribbon buttons from acting on this tab once
        /// it is left.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            TargetGlobalCommands.AddTarget.UnregisterCommand(_addTargetCommand);
            TargetGlobalCommands.EditTarget.UnregisterCommand(EditCommand);
            TargetGlobalCommands.DeleteTarget.UnregisterCommand(DeleteCommand);
            TargetGlobalCommands.RefreshTarget.UnregisterCommand(RefreshCommand);
        }

        #endregion INavigationAwre Member
    }
}
