/*
 * Prism module setup for management: Initialize adds four backstage tabs to the backstage region
 * and registers the bank-data import view for navigation by name.
 */
using Hisaab.Client.Modules.Core.Management.Dialogs;
using Hisaab.Client.Modules.Core.Management.Tabs;
using Hisaab.Client.Modules.Core.Management.View;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;

namespace Hisaab.Client.Modules.Core.Management
{
    public class ManagementModule : IModule
    {
        /// <summary>
        /// Key under which ImportBankDataView is registered; a navigation URI built from this
        /// string resolves that view.
        /// </summary>
        public const string ImportBankData = "ImportBankData";

        #region Module Methods

        public void Initialize()
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();

            // All four tabs share one region and are created when that region appears.
            regionManager.RegisterViewWithRegion("BackstageRegion", typeof(ImportBackstageTab));
            regionManager.RegisterViewWithRegion("BackstageRegion", typeof(BackupBackstageTab));
            regionManager.RegisterViewWithRegion("BackstageRegion", typeof(OptionBackstageTab));
            regionManager.RegisterViewWithRegion("BackstageRegion", typeof(UserManagementBackstageTab));
            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            container.RegisterType<object, ImportBankDataView>(ImportBankData);
        }

        #endregion
    }
}
