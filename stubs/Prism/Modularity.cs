// Stand-in for Prism 4's modularity (Microsoft.Practices.Prism.Modularity, not served): a catalog of the module
// types found in a folder's assemblies, and a manager that creates each through the container and initializes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Unity;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        /// <summary>
        /// The module types, in the order they are initialized.
        /// </summary>
        IEnumerable<Type> Modules { get; }
    }

    /// <summary>
    /// Loads every assembly (*.dll) in ModulePath and lists its public, non-abstract IModule classes.
    /// </summary>
    public class DirectoryModuleCatalog : IModuleCatalog
    {
        public string ModulePath { get; set; }

        public IEnumerable<Type> Modules
        {
            get
            {
                return Directory.GetFiles(ModulePath, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                    .SelectMany(f => Assembly.LoadFrom(f).GetExportedTypes())
                    .Where(t => t.IsClass && !t.IsAbstract && typeof(IModule).IsAssignableFrom(t)).ToList();
            }
        }
    }

    public interface IModuleManager
    {
        /// <summary>
        /// Creates and initializes every module of the catalog.
        /// </summary>
        void Run();
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _catalog;
        private readonly IUnityContainer _container;

        public ModuleManager(IModuleCatalog catalog, IUnityContainer container)
        {
            _catalog = catalog;
            _container = container;
        }

        public void Run()
        {
            foreach (var type in _catalog.Modules)
            {
                ((IModule)_container.Resolve(type)).Initialize();
            }
        }
    }
}
