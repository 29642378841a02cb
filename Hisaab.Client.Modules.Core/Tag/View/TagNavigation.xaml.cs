/*
 * Code-behind for the tag navigation control, which loads its XAML and gives each instance its own
 * fresh TagNavigationViewModel as data context.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    /// <summary>
    /// Interaction logic for TagNavigation.xaml
    /// </summary>
    public partial class TagNavigation : UserControl
    {
        public TagNavigation()
        {
            InitializeComponent();
            DataContext = new TagNavigationViewModel();
        }
    }
}
