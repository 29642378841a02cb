using Microsoft.Practices.Prism.Modularity;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Hisaab.Client.Modules.Core.Target.View;

namespace Hisaab.Client.Modules.Core.Target
{
    /// <summary>
    /// Module for the targets view
    /// </summary>
    public class TargetModule : IModule
    {
        /// <summary>
        /// the target viw name
        /// </summary>
        public const string TargetView = "Target";

        /// <summary>
        /// The target editor view
        /// </summary>
        public const string TargetEditor = "TargetEditor";

        /// <summary>
        /// The targets view name
        /// </summary>
        public const string TargetsName = "Targets";

        /// <summary>
        /// The targets tab name
        /// </summary>
        public const string TargetsTabName = "TargetsTab";

        /// <summary>
        /// The module name
        /// </summary>
        public const string ModuleName = "TargetModule";

         #region IModule Members

        /// <summary>
        /// Notifies the module that it has be initialized.
        /// </summary>
        public void Initialize()
        {
            // Unlike the accounts module, the targets tab is also placed straight into
            // RibbonRegion.
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();

            regionManager.RegisterViewWithRegion("HomeAddMediumGroup", typeof(TargetAddButton));
            regionManager.RegisterViewWithRegion("HomeListGroup", typeof(TargetViewButton));
            regionManager.RegisterViewWithRegion("NavigationRegion", typeof(TargetNavigation));
            regionManager.RegisterViewWithRegion("RibbonRegion", typeof(TargetsTab));

            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();

            // Each constant name registered here is the URI that navigation requests must use.
            container.RegisterType<object, TargetEditor>(TargetEditor);

            container.RegisterType<object, Targets>(TargetsName);

            container.RegisterType(typeof(object), typeof(TargetsTab), TargetsTabName);

            // Registered under TargetView, whose value is "Target"; navigation must use that exact
            // string.
            container.RegisterType<object, TargetView>(TargetView);

         }

            #endregion
      }
}
