/*
 * Code-behind that loads the add-target button's XAML and assigns it a new target add button view
 * model.
 */
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Target.View
{
    /// <summary>
    /// Interaction logic for TargetAddButton.xaml
    /// </summary>
    public partial class TargetAddButton : UserControl
    {
        public TargetAddButton()
        {
            InitializeComponent();

            DataContext = new ViewModel.TargetAddButtonViewModel();
        }
    }
}
