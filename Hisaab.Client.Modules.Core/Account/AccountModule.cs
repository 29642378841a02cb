using Hisaab.Client.Modules.Core.Account.View;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;

namespace Hisaab.Client.Modules.Core.Account
{
    /// <summary>
    /// module for accounts views
    /// </summary>
    public class AccountModule : IModule
    {
        /// <summary>
        /// The account editor view
        /// </summary>
        public const string AccountEditor = "AccountEditor";

        /// <summary>
        /// The module name
        /// </summary>
        public const string ModuleName = "AccountModule";

        /// <summary>
        /// The account editor tab
        /// </summary>
        public const string AccountTab = "AccountsTab";

        /// <summary>
        /// The accounts view
        /// </summary>
        public const string AccountsView = "Accounts";

        #region IModule Members

        /// <summary>
        /// Notifies the module that it has be initialized.
        /// </summary>
        public void Initialize()
        {
            // Ribbon buttons, navigation and sidebar views are added to named regions that the
            // shell must define.
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
            regionManager.RegisterViewWithRegion("HomeAddMediumGroup", typeof(AccountAddButton));
            regionManager.RegisterViewWithRegion("HomeListGroup", typeof(AccountViewButton));
            regionManager.RegisterViewWithRegion("NavigationRegion", typeof(AccountNavigation));
            regionManager.RegisterViewWithRegion("RightNavigationRegion", typeof(AccountSideBar));

            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();

            // Views are registered as object under a name so Prism navigation can resolve them
            // from a relative URI such as "Accounts".
            container.RegisterType<object, Accounts>(AccountsView);

            container.RegisterType<object, Account.View.AccountEditor>(AccountEditor);

            // The tab is registered under AccountTab, the same name published after navigation to
            // the accounts view.
            container.RegisterType(typeof(object), typeof(AccountsTab), AccountTab);

        }

        #endregion
    }
}
