namespace Hisaab.Client.Modules.Core.Dashboard
{
    #region Using Directives

    using Hisaab.Client.Modules.Core.Dashboard.View;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using CommonServiceLocator;
    using Unity;

    #endregion Using Directives

    /// <summary>
    /// This class is used to partake in module enumeration to register Dash Board UI
    /// </summary>
    public class DashboardModule : IModule
    {
        #region Private Member Variables

        /// <summary>
        /// Names for View items
        /// </summary>
        public const string DashboardView = "DashboardView";

        #endregion Private Member Variables

        #region IModule Members

        /// <summary>
        /// Notifies the module that it has be initialized.
        /// </summary>
        public void Initialize()
        {
            IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();

            // Only the ribbon button and backstage tab are placed in regions here; the dashboard
            // view itself is created on demand by name.
            regionManager.RegisterViewWithRegion("HomeViewGroup", typeof(DashboardViewButton));
            regionManager.RegisterViewWithRegion("BackstageRegion", typeof(SummaryBackStageTab));

            // Register dashboard view
            ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterType<object, DashboardView>(DashboardModule.DashboardView);
        }

        #endregion IModule Members
    }
}
