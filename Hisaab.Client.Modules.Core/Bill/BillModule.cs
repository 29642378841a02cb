/*
 * Prism module setup for bills: Initialize places the bill buttons, navigation pane and ribbon tab
 * into their named shell regions, then registers the bill views in the Unity container under
 * string keys so region navigation can build them from a URI name.
 */
using Hisaab.Client.Modules.Core.Bill.View;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;

namespace Hisaab.Client.Modules.Core.Bill
{
    public class BillModule : IModule
    {
        #region Public Fields

        /// <summary>
        /// These names are the keys the views are registered under; navigation code such as
        /// PayBillCommand builds its relative URI from them.
        /// </summary>
        public const string BillsTabName = "BillsTab";
        public const string ModuleName = "BillModule";
        public const string BillsViewName = "Bills";
        public const string BillEditorName = "BillEditor";
        public const string BillPaymentEditorName = "BillPaymentEditor";

        public static string BillViewName = "Bill";

        #endregion
        
        #region Public Methods

        public void Initialize()
        {
            var regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();

            // Each view is created when its named region appears in the shell.
            regionManager.RegisterViewWithRegion("HomeAddMediumGroup", typeof(BillAddButton));
            regionManager.RegisterViewWithRegion("HomeListGroup", typeof(BillViewButton));
            regionManager.RegisterViewWithRegion("HomeAddGroup", typeof(BillPaymentButton));
            regionManager.RegisterViewWithRegion("NavigationRegion", typeof(BillNavigation));
            regionManager.RegisterViewWithRegion("RibbonRegion", typeof(BillsTab));

            var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            // Registering against object with a name lets a navigation request for that name
            // resolve the concrete view.
            container.RegisterType<object, Bills>(BillsViewName);
            container.RegisterType<object, BillEditor>(BillEditorName);
            container.RegisterType<object, BillPaymentEditor>(BillPaymentEditorName);
            container.RegisterType<object, BillsTab>(BillsTabName);
            container.RegisterType<object, BillView>(BillViewName);
        }

        #endregion
    }
}
