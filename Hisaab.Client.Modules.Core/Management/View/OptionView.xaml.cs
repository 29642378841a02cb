/*
 * Code-behind for the options view; it creates a fresh OptionViewModel as its DataContext right
 * after InitializeComponent loads the XAML.
 */
using Hisaab.Client.Modules.Core.Management.ViewModel;

namespace Hisaab.Client.Modules.Core.Management.View
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// OptionView
    /// </summary>
    public partial class OptionView : UserControl
    {
        public OptionView()
        {
            this.InitializeComponent();
            this.DataContext = new OptionViewModel();
        }
    }
}
