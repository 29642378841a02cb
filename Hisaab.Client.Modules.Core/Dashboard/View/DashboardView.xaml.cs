/*
 * Dashboard view code-behind that binds the XAML layout to a new DashboardViewModel.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Dashboard.ViewModel;
using Microsoft.Practices.Prism.Regions;

namespace Hisaab.Client.Modules.Core.Dashboard.View
{
    /// <summary>
    /// Interaction logic for DashboardView.xaml
    /// </summary>
    public partial class DashboardView : UserControl, IRegionMemberLifetime
    {
        #region Constructors

        public DashboardView()
        {
            InitializeComponent();

            DataContext = new DashboardViewModel();
        }

        #endregion

        /// <summary>
        /// Returning false tells Prism to remove this view from its region when navigated away
        /// from, so coming back builds a new view and view model.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }
    }
}
