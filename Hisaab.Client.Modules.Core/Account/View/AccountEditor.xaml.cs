/*
 * Loads the account editor's XAML and gives each new editor its own AccountEditorViewModel as the
 * DataContext its bindings read.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Account.ViewModel;

namespace Hisaab.Client.Modules.Core.Account.View
{
    /// <summary>
    /// Interaction logic for AccountEditor.xaml
    /// </summary>
    public partial class AccountEditor : UserControl
    {
        public AccountEditor()
        {
            InitializeComponent();
            DataContext = new AccountEditorViewModel();
        }
    }
}
