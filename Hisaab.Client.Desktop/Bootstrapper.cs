/*
 * Builds the Prism/Unity application. Modules are discovered from a Modules folder, and the
 * container is filled from the "unity" configuration section. Region adapters are registered for
 * the ribbon, its group boxes, the backstage tab control and the navigation pane. The shell is
 * created only after a successful login. The base UnityBootstrapper calls these overrides in its
 * own sequence, configuring the container before region mappings and the shell, and CreateShell
 * and AddMappings rely on that because they resolve services through the service locator.
 */
namespace Hisaab.Client.Desktop
{
    using System.Configuration;
    using System.Windows;
    using System.Windows.Threading;
    using Hisaab.Business.Interfaces;
    using Hisaab.Client.Common.Adapters;
    using Hisaab.Client.Common.Services;
    using Hisaab.Client.Desktop.View;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Prism.UnityExtensions;
    using CommonServiceLocator;
    using Microsoft.Practices.Unity.Configuration;

    public class Bootstrapper : UnityBootstrapper
    {
        protected override IModuleCatalog CreateModuleCatalog()
        {
            // The relative path is resolved against the current working directory, not necessarily
            // the executable's folder.
            return new DirectoryModuleCatalog { ModulePath = "./Modules" };
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            RegionAdapterMappings mappings = base.ConfigureRegionAdapterMappings();
            // If the base class yields no mappings, the custom adapters are not added.
            if (mappings == null)
            {
                return null;
            }

            AddMappings(mappings);
            return mappings;
        }

        /// <summary>
        /// The login dialog comes first; without a logged-in user (cancelled or closed) the program
        /// ends and there is no shell. The user's currency is set on the session before the shell
        /// is built, so views created with it see the right symbol.
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            // ShowDialog blocks until the login window closes, so the session is read only after
            // the user has logged in or cancelled.
            new Login().ShowDialog();
            ISession session = ServiceLocator.Current.GetInstance<ISession>();
            var userId = session.LoggedUser;
            if (userId <= 0)
            {
                Application.Current.Shutdown();
                return null;
            }

            var currencySymbol = ServiceLocator.Current.GetInstance<IUserManager>().GetCurrencySymbol(userId);
            session.SetCurrency(currencySymbol);
            return new Shell();
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            // The cast expects a "unity" section in the application configuration, and its
            // "default" container entries are loaded into the Prism container.
            var configurationSection = (UnityConfigurationSection)ConfigurationManager.GetSection("unity");
            Container.LoadConfiguration(configurationSection, "default");
        }

        protected override void InitializeShell()
        {
            base.InitializeShell();
            // The theme is set on the session before the window is shown, so the first display
            // uses the light theme.
            ServiceLocator.Current.GetInstance<ISession>().Theme = Themes.Light;
            Application.Current.MainWindow = (Window)this.Shell;
            // From this point, closing the shell ends the application even if other windows are
            // still open.
            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            Application.Current.MainWindow.Show();
        }

        private static void AddMappings(RegionAdapterMappings mappings)
        {
            // Each adapter is resolved from the container so its own dependencies are injected; a
            // control of the given type used as a region host is filled through that adapter.
            mappings.RegisterMapping(typeof(Fluent.Ribbon), ServiceLocator.Current.GetInstance<RibbonRegionAdapter>());
            mappings.RegisterMapping(typeof(Fluent.RibbonGroupBox), ServiceLocator.Current.GetInstance<GroupRegionAdapter>());
            mappings.RegisterMapping(typeof(Fluent.BackstageTabControl), ServiceLocator.Current.GetInstance<BackstageTabControlRegionAdapter>());
            mappings.RegisterMapping(typeof(Stema.Controls.NavigationPane), ServiceLocator.Current.GetInstance<NavigationPaneAdapter>());
        }
    }
}
