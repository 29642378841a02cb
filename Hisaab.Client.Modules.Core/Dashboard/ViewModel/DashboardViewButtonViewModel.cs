namespace Hisaab.Client.Modules.Core.Dashboard.ViewModel
{
    #region Using Directives

    using System.Windows.Input;
    using Hisaab.Client.Common.BaseClasses;
    using Hisaab.Client.Modules.Core.Dashboard.Commands;

    #endregion Using Directives

    /// <summary>
    /// This class provides logic to handle ui activities
    /// </summary>
    public class DashboardViewButtonViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardViewButtonViewModel"/> class.
        /// </summary>
        public DashboardViewButtonViewModel()
        {
            // The command receives this view model so it can act on the button's context when run.
            ShowDashboard = new ViewDashboardCommand(this);
        }

        /// <summary>
        /// Gets or sets the show dashboard.
        /// </summary>
        /// <value>
        /// The show dashboard.
        /// </value>
        public ICommand ShowDashboard { get; set; }
   }
}
