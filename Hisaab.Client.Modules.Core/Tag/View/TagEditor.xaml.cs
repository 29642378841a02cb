/*
 * Code-behind for the tag editor control; it loads its XAML and gives each instance a new
 * TagEditorViewModel as data context.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    /// <summary>
    /// Interaction logic for TagEditor.xaml
    /// </summary>
    public partial class TagEditor : UserControl
    {
        public TagEditor()
        {
            InitializeComponent();
            DataContext = new TagEditorViewModel();
        }
    }
}
