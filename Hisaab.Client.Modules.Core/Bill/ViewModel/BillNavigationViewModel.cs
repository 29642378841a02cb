/*
 * Navigation-pane view model that lists the user's bills and opens the selected one in the
 * workspace. On construction it registers its refresh command with the global refresh composite
 * command and loads the list once. Each later global refresh reloads the list from the bill
 * manager and maps every business entity to a client model. Choosing a bill through SelectedBill
 * triggers a navigation that carries the bill's id as a query parameter.
 */
namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using Hisaab.Business.Interfaces;
    using Hisaab.Client.Common.BaseClasses;
    using Hisaab.Client.Model;
    using Hisaab.Client.Modules.Core.Bill.Commands;
    using Hisaab.Common;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using CommonServiceLocator;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Globalization;
    using Hisaab.Client.Common;
    using Microsoft.Practices.Prism;

    public class BillNavigationViewModel : NavigationViewModel
    {
        private readonly IBillManager _billManager;
        private ObservableCollection<Client.Model.Bill> _bills;
        private Client.Model.Bill _selectedBill;
        private ICommand _refreshCommand;

        public BillNavigationViewModel()
            : this(ServiceLocator.Current.GetInstance<IBillManager>())
        {
        }

        /// <summary>
        /// billManager must not be null; it is the only data source for the list.
        /// </summary>
        public BillNavigationViewModel(IBillManager billManager)
        {
            Contract.Requires<ArgumentNullException>(billManager != null, "billManager != null");

            _billManager = billManager;

            Title = "Bills";
            Image = new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/Bill.png", UriKind.Absolute));
            ImageSmall = new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Bill.png", UriKind.Absolute));

            // Registering with the global composite command means any global refresh also runs
            // RefreshList here; reading RefreshCommand creates the command on first use.
            GlobalCommands.Refresh.RegisterCommand(RefreshCommand);
            RefreshList();
        }

        public ObservableCollection<Client.Model.Bill> Bills
        {
            get { return _bills; }
            set
            {
                RaisePropertyChangingEvent("Bills");
                _bills = value;
                RaisePropertyChangedEvent("Bills");
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                if (_refreshCommand == null)
                {
                    _refreshCommand = new DelegateCommand(RefreshList);
                }

                return _refreshCommand;
            }
        }

        public Client.Model.Bill SelectedBill
        {
            get { return _selectedBill; }
            set
            {
                RaisePropertyChangingEvent("SelectedBill");
                _selectedBill = value;
                RaisePropertyChangedEvent("SelectedBill");

                // Navigation runs after the change notifications, on every assignment, so
                // re-selecting the same bill navigates again; assigning null only notifies.
                OnBillChanged();
            }
        }

        public void OnBillChanged()
        {
            if (SelectedBill != null)
            {
                var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
                var navigationParameters = new UriQuery();
                // The invariant culture keeps the id as plain digits; for id 5 the query renders
                // as "?ID=5" and is appended to the view name.
                navigationParameters.Add("ID", SelectedBill.Id.ToString(CultureInfo.InvariantCulture));

                var uri = new Uri(BillModule.BillViewName + navigationParameters, UriKind.RelativeOrAbsolute);
                regionManager.RequestNavigate(RegionNames.WorkspaceRegion, uri);
                // Kept on the base class as the last place this pane navigated to.
                LastNavigatedUri = uri;
            }
        }

        public void RefreshList()
        {
            // The whole collection is replaced rather than edited, so the Bills setter raises
            // change notification and bound lists rebind; SelectedBill is left unchanged.
            Bills = new ObservableCollection<Client.Model.Bill>(
                _billManager
                    .List()
                    .Select(x => ObjectMapper.Map<Business.Entities.Bill, Client.Model.Bill>(x)));
        }
    }
}
