using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Client.Common.Events;
using Hisaab.Data.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity.Configuration;
using Unity;
using Xunit;
using Data = Hisaab.Data.Entities;

namespace Tests
{
    public class ClientFoundationTests
    {
        [Fact]
        public void ANavigationReachesTheSubscribersUntilTheyUnsubscribe()
        {
            var aggregator = new EventAggregator();
            var received = new List<string>();
            Action<string> subscriber = received.Add;

            aggregator.GetEvent<NavigationCompletedEvent>().Subscribe(subscriber);
            aggregator.GetEvent<NavigationCompletedEvent>().Publish("AccountsTab");
            aggregator.GetEvent<NavigationCompletedEvent>().Unsubscribe(subscriber);
            aggregator.GetEvent<NavigationCompletedEvent>().Publish("Bills");

            Assert.Equal(new[] { "AccountsTab" }, received);
        }

        [Fact]
        public void RefreshRunsTheRegisteredCommandsAndIsEnabledOnlyWhenAllAre()
        {
            var runs = 0;
            var canRefresh = true;
            var accounts = new DelegateCommand(() => runs++);
            var transactions = new DelegateCommand(() => runs += 10, () => canRefresh);
            GlobalCommands.Refresh.RegisterCommand(accounts);
            GlobalCommands.Refresh.RegisterCommand(transactions);

            GlobalCommands.Refresh.Execute(null);
            canRefresh = false;
            Assert.False(GlobalCommands.Refresh.CanExecute(null));
            GlobalCommands.Refresh.UnregisterCommand(transactions);
            Assert.True(GlobalCommands.Refresh.CanExecute(null));
            GlobalCommands.Refresh.Execute(null);
            GlobalCommands.Refresh.UnregisterCommand(accounts);

            Assert.Equal(12, runs);
            Assert.False(GlobalCommands.Refresh.CanExecute(null));
        }

        [Fact]
        public void TheModulesInTheModuleFolderAreCreatedThroughTheContainerAndInitialized()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.Copy(typeof(TestModule).Assembly.Location, Path.Combine(folder, "Hisaab.Tests.dll"));
            var container = new UnityContainer();

            new ModuleManager(new DirectoryModuleCatalog { ModulePath = folder }, container).Run();

            Directory.Delete(folder, true);
            Assert.Equal("initialized", container.Resolve<string>("TestModule"));
        }

        [Fact]
        public void TheConfigurationRegistersItsEntriesAndSharesSingletons()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, @"<configuration>
  <configSections>
    <section name=""unity"" type=""Microsoft.Practices.Unity.Configuration.UnityConfigurationSection, Microsoft.Practices.Unity.Configuration"" />
  </configSections>
  <unity>
    <container name=""default"">
      <register type=""Hisaab.Data.Interfaces.IDatabase, Hisaab.Data.Interfaces"" mapTo=""Hisaab.Data.InMemory.InMemoryDatabase, Hisaab.Data.InMemory"">
        <lifetime type=""singleton"" />
      </register>
      <register type=""Hisaab.Data.Interfaces.IUserRepository, Hisaab.Data.Interfaces"" mapTo=""Hisaab.Data.UserRepository, Hisaab.Data"" />
      <register type=""Hisaab.Business.Interfaces.IUserManager, Hisaab.Business.Interfaces"" mapTo=""Hisaab.Business.UserManager, Hisaab.Business"" />
    </container>
  </unity>
</configuration>");
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
            var container = new UnityContainer().LoadConfiguration((UnityConfigurationSection)configuration.GetSection("unity"), "default");
            File.Delete(file);

            var database = container.Resolve<IDatabase>();
            database.Users.AddObject(new Data.User { Name = "Alice", Password = "s3cret" });
            database.SaveChanges();

            Assert.Equal(1, container.Resolve<IUserManager>().ValidateUser("Alice", "s3cret"));
        }
    }

    /// <summary>
    /// A module for the module folder test: it records, in its container, that it was initialized.
    /// </summary>
    public class TestModule : IModule
    {
        private readonly IUnityContainer _container;

        public TestModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterInstance("TestModule", "initialized");
        }
    }
}
