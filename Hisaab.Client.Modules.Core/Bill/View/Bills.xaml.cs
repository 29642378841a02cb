/*
 * Code-behind for the bills view; each instance builds its own BillsViewModel and assigns it as
 * DataContext once the XAML components are initialized.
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
    /// Bills
    /// </summary>
    public partial class Bills : UserControl
    {
        public Bills()
        {
            this.InitializeComponent();
            this.DataContext = new BillsViewModel();
        }
    }
}
