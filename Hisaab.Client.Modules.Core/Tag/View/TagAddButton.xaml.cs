/*
 * Code-behind for a user control that loads its XAML and gives each control instance its own new
 * TagAddButtonViewModel as data context.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    /// <summary>
    /// Interaction logic for TagAddButton.xaml
    /// </summary>
    public partial class TagAddButton : UserControl
    {
        #region Constructor

        public TagAddButton()
        {
            InitializeComponent();
            DataContext = new TagAddButtonViewModel();
        }

        #endregion
    }
}
