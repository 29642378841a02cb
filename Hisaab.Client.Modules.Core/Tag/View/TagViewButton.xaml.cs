/*
 * Code-behind for the tag list button that TagModule places in "HomeListGroup"; it sets a new
 * TagViewButtonViewModel as DataContext after loading its XAML.
 */
using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// TagViewButton
    /// </summary>
    public partial class TagViewButton : UserControl
    {
        public TagViewButton()
        {
            this.InitializeComponent();
            this.DataContext = new TagViewButtonViewModel();
        }
    }
}
