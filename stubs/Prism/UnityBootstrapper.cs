// Stand-in for Prism 4's Unity extensions (Microsoft.Practices.Prism.UnityExtensions, not served): the start-up
// sequence over a Unity container, and the service locator over that container.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>
    /// Run: module catalog, container and its registrations (with the service locator), region adapters, shell
    /// and its regions, InitializeShell, then every module of the catalog.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        protected DependencyObject Shell { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        public void Run()
        {
            ModuleCatalog = CreateModuleCatalog();
            Container = CreateContainer();
            ConfigureContainer();
            var mappings = ConfigureRegionAdapterMappings();
            Shell = CreateShell();
            if (Shell != null)
            {
                ((RegionManager)Container.Resolve<IRegionManager>()).CreateRegions(Shell, mappings);
                InitializeShell();
            }

            Container.Resolve<IModuleManager>().Run();
        }

        protected abstract IModuleCatalog CreateModuleCatalog();

        protected abstract DependencyObject CreateShell();

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>
        /// Registers the catalog and Prism's services as singletons and points the service locator at the
        /// container.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterSingleton<IRegionManager, RegionManager>();
            Container.RegisterSingleton<IEventAggregator, EventAggregator>();
            Container.RegisterSingleton<IModuleManager, ModuleManager>();
            Container.RegisterSingleton<RegionAdapterMappings>();
            var locator = new UnityServiceLocatorAdapter(Container);
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        /// <summary>
        /// Maps Selector, ItemsControl and ContentControl to their adapters.
        /// </summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = Container.Resolve<RegionAdapterMappings>();
            mappings.RegisterMapping(typeof(Selector), new SelectorRegionAdapter());
            mappings.RegisterMapping(typeof(ItemsControl), new ItemsControlRegionAdapter());
            mappings.RegisterMapping(typeof(ContentControl), new ContentControlRegionAdapter());
            return mappings;
        }

        protected virtual void InitializeShell()
        {
        }
    }

    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
