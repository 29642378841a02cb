/*
 * Code-behind for the bill navigation control: after InitializeComponent loads the XAML, it
 * creates a new BillNavigationViewModel and sets it as the DataContext for its bindings.
 */
using Hisaab.Client.Modules.Core.Bill.ViewModel;

namespace Hisaab.Client.Modules.Core.Bill.View
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;

    /// <summary>
    /// BillNavigation
    /// </summary>
    public partial class BillNavigation : UserControl
    {
        public BillNavigation()
        {
            this.InitializeComponent();
            this.DataContext = new BillNavigationViewModel();
        }
    }
}
