/*
 * Code-behind that loads the target view's XAML and then binds it to a new target view model.
 */
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Target.View
{
    /// <summary>
    /// Interaction logic for TargetView.xaml
    /// </summary>
    public partial class TargetView : UserControl
    {
        public TargetView()
        {
            InitializeComponent();

            DataContext = new ViewModel.TargetViewModel();
        }
    }
}
