/*
 * Starts the desktop client by setting up translation and object mapping and then running the
 * bootstrapper. A failure anywhere in that startup, or an unhandled dispatcher exception, is shown
 * in a message box and the application shuts down.
 */
namespace Hisaab.Client.Desktop
{
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Threading;
    using Hisaab.Business.Mapping;
    using Hisaab.Client.Common.Translation;
    using Hisaab.Client.Mapping;
    using Hisaab.Common;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App
    {
        #region Private Methods

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                // Translated strings are read from this assembly's embedded resources, under the
                // same base name the generated Resources class uses.
                TranslationManager.Instance.TranslationProvider = new ResxTranslationProvider("Hisaab.Client.Desktop.Properties.Resources", Assembly.GetExecutingAssembly());
                // Both mapping profiles are added before the bootstrapper runs, so code resolved
                // while bootstrapping can already map objects.
                ObjectMapper.AddProfile(new ClientBusinessMapping());
                ObjectMapper.AddProfile(new BusinessMapping());
                var bootstrapper = new Bootstrapper();
                bootstrapper.Run();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Hisaab",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // A startup error ends the program instead of leaving it running without a shell.
                Shutdown();
            }
        }

        private void OnApplicationUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Only the exception's message is shown to the user before shutdown.
            MessageBox.Show(
                 e.Exception.Message,
                 "Hisaab",
                 MessageBoxButton.OK,
                 MessageBoxImage.Error);
            this.Shutdown();
        }

        #endregion
    }
}
