/*
 * Code-behind for the dashboard button; unlike views that build their own view model, it takes a
 * DashboardViewButtonViewModel from whoever constructs it and sets that as DataContext.
 */
using Hisaab.Client.Modules.Core.Dashboard.ViewModel;

namespace Hisaab.Client.Modules.Core.Dashboard.View
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// DashboardViewButton
    /// </summary>
    public partial class DashboardViewButton : UserControl
    {
        public DashboardViewButton(DashboardViewButtonViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
