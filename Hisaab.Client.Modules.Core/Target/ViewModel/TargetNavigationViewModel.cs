/*
 * View model for the targets navigation pane: it loads all targets from the target manager into a
 * bindable collection, and when the user selects one it navigates the workspace region to the
 * target view with the target's ID in the query string. Its refresh command is also registered
 * with the global refresh composite command, so an application-wide refresh reloads the list.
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
using Hisaab.Common;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Target.ViewModel
{
    using Target = Hisaab.Client.Model.Target;

    public class TargetNavigationViewModel : NavigationViewModel
    {
        #region Private Fields

        private readonly ITargetManager _targetManager;
        private ObservableCollection<Target> _targets;
        private Target _selectedTarget;
        private ICommand _refreshCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Used when no manager is supplied, such as when created from XAML; the manager comes from
        /// the service locator.
        /// </summary>
        public TargetNavigationViewModel()
            : this(ServiceLocator.Current.GetInstance<ITargetManager>())
        {
        }

        public TargetNavigationViewModel(ITargetManager targetManager)
        {
            Contract.Requires<ArgumentNullException>(targetManager != null);

            _targetManager = targetManager;

            Title = "Targets";
            Image = new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/Target.png", UriKind.Absolute));
            ImageSmall = new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Target.png", UriKind.Absolute));

            // Reading RefreshCommand here creates the cached instance, so the command registered
            // globally is the same one the property later returns.
            GlobalCommands.Refresh.RegisterCommand(RefreshCommand);

            RefreshList();
        }

        #endregion

        #region Properties

        public ObservableCollection<Target> Targets
        {
            get { return _targets; }
            set
            {
                RaisePropertyChangingEvent("Targets");
                _targets = value;
                RaisePropertyChangedEvent("Targets");
            }
        }

        public ICommand RefreshCommand
        {
            get { return _refreshCommand = _refreshCommand ?? new DelegateCommand(RefreshList); }
        }

        public Target SelectedTarget
        {
            get { return _selectedTarget; }
            set
            {
                RaisePropertyChangingEvent("SelectedTarget");
                _selectedTarget = value;
                RaisePropertyChangedEvent("SelectedTarget");
                OnTargetChanged();
            }
        }

        #endregion

        #region Methods

        public void OnTargetChanged()
        {
            // Clearing the selection navigates nowhere.
            if (SelectedTarget == null)
                return;

            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            // For a target with Id 42 the query renders as "?ID=42", giving the relative URI
            // "Target?ID=42"; invariant culture keeps the digits independent of the user's
            // culture.
            var query = new UriQuery { { "ID", SelectedTarget.Id.ToString(CultureInfo.InvariantCulture) } };

            var uri = new Uri("Target" + query, UriKind.RelativeOrAbsolute);
            regionManager.RequestNavigate("WorkspaceRegion", uri);
            LastNavigatedUri = uri;
        }

        public void RefreshList()
        {
            // The whole collection is replaced rather than updated in place, so bindings see one
            // Targets change; SelectedTarget is left as it was.
            Targets = new ObservableCollection<Target>(_targetManager.List().Select(x => ObjectMapper.Map<Business.Entities.Target, Target>(x)));
        }

        #endregion
    }
}
