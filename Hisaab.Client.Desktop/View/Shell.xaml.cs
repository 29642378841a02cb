/*
 * The main window, whose data context is a new ShellViewModel created together with it.
 */
namespace Hisaab.Client.Desktop.View
{
    using Fluent;
    using Hisaab.Client.Desktop.ViewModel;
    using CommonServiceLocator;

    public partial class Shell
    {
       #region Constructor

        public Shell()
        {
            InitializeComponent();
            DataContext = new ShellViewModel();
        }

        #endregion
    }
}
