/*
 * Wires the transaction views into the shell when Prism initializes the module. The add and view
 * buttons are placed in the home ribbon groups, and the transactions tab is placed in the ribbon
 * region. Three views are registered in Unity as object under the string constants, so navigation
 * by name can resolve them.
 */
using Hisaab.Client.Common;
using Hisaab.Client.Modules.Core.Transaction.View;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;

namespace Hisaab.Client.Modules.Core.Transaction
{
    public class TransactionModule : IModule
    {
        public const string TransactionEditor = "TransactionEditor";
        public const string TransactionsName = "Transactions";
        public const string ModuleName = "TransactionModule";
        public const string TransactionsTab = "TransactionsTab";

        /// <summary>
        /// Keys for navigation parameters; "ID" is the same key ImportBankDataViewModel reads.
        /// </summary>
        public static class NavigationParameters
        {
            public const string Id = "ID";
            public const string TagId = "TagId";
        }

        public void Initialize()
        {
            IRegionManager manager = ServiceLocator.Current.GetInstance<IRegionManager>();
            manager.RegisterViewWithRegion("HomeAddGroup", typeof(TransactionAddButton));
            manager.RegisterViewWithRegion("HomeListGroup", typeof(TransactionViewButton));
            manager.RegisterViewWithRegion("RibbonRegion", typeof(TransactionsTab));

            IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();

            // Registering as object under a name lets Prism's region navigation create the view
            // from a string target.
            container.RegisterType<object, TransactionsTab>(TransactionModule.TransactionsTab);
            container.RegisterType<object, TransactionEditor>(TransactionModule.TransactionEditor);
            container.RegisterType<object, Transactions>(TransactionModule.TransactionsName);
        }
    }
}
