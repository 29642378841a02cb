/*
 * Code-behind for the target navigation control. Once InitializeComponent has built the XAML tree,
 * it creates a new TargetNavigationViewModel and sets it as DataContext, so each instance gets its
 * own.
 */
using Hisaab.Client.Modules.Core.Target.ViewModel;

namespace Hisaab.Client.Modules.Core.Target.View
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;

    /// <summary>
    /// TargetNavigation
    /// </summary>
    public partial class TargetNavigation : UserControl
    {
        public TargetNavigation()
        {
            this.InitializeComponent();
            this.DataContext = new TargetNavigationViewModel();
        }
    }
}
