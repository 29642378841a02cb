/*
 * Loads the target editor's XAML, then binds each editor to a fresh TargetEditorViewModel set as
 * its DataContext.
 */
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Target.View
{
    /// <summary>
    /// Interaction logic for TargetEditor.xaml
    /// </summary>
    public partial class TargetEditor : UserControl
    {
        public TargetEditor()
        {
            InitializeComponent();

            DataContext = new ViewModel.TargetEditorViewModel();
        }
    }
}
