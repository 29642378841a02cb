/*
 * Builds the desktop program's Unity container from its configuration file and checks that every
 * manager interface resolves and that the session is one shared instance. The "default" container
 * is loaded through LoadConfiguration, an in-memory database is added, and the service locator is
 * pointed at the container the same way UnityBootstrapper.ConfigureContainer does.
 */
using System.Configuration;
using System.Linq;
using CommonServiceLocator;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common.Services;
using Hisaab.Data.InMemory;
using Hisaab.Data.Interfaces;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity.Configuration;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Tests
{
    public class DesktopTests
    {
        [Fact]
        public void TheProgramsConfigurationBuildsEveryManagerAndOneSession()
        {
            // The file name is relative, so it is looked for in the working directory of the test
            // run.
            var file = new ExeConfigurationFileMap { ExeConfigFilename = "Hisaab.Client.Desktop.config" };
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(file, ConfigurationUserLevel.None);
            var container = new UnityContainer().LoadConfiguration((UnityConfigurationSection)configuration.GetSection("unity"), "default");
            // This registration comes after the configuration is loaded, so it is the mapping
            // Unity uses whenever a manager needs an IDatabase.
            container.RegisterSingleton<IDatabase, InMemoryDatabase>();
            var locator = new UnityServiceLocatorAdapter(container);
            ServiceLocator.SetLocatorProvider(() => locator);

            foreach (var type in new[] { typeof(IAccountManager), typeof(IBillManager), typeof(IDataManager), typeof(IReportsManager), typeof(ITagManager), typeof(ITargetManager),
                typeof(ITransactionManager), typeof(ITypeManager), typeof(IUserManager), typeof(IVehicleManager), typeof(IVehicleTransactionManager) })
            {
                Assert.IsAssignableFrom(type, container.Resolve(type));
            }

            // Unity reads Session's properties, one of them a WPF type Mono lacks, so the session is checked by its registration.
            var session = container.Registrations.Single(r => r.RegisteredType == typeof(ISession));
            Assert.Equal(typeof(Session), session.MappedToType);
            // This lifetime comes from lifetime type="singleton" in the configuration, so every
            // resolve of ISession returns the same Session.
            Assert.IsType<ContainerControlledLifetimeManager>(session.LifetimeManager);
        }
    }
}
