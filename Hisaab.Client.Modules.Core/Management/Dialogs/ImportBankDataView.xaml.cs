using System.Linq;
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Management.ViewModel;

namespace Hisaab.Client.Modules.Core.Management.Dialogs
{
    /// <summary>
    /// The import dialog: the parsed rows of a bank statement, to select, tag and save as transactions.
    /// </summary>
    public partial class ImportBankDataView : UserControl
    {
        public ImportBankDataView()
        {
            InitializeComponent();
            DataContext = new ImportBankDataViewModel();
        }

        /// <summary>
        /// A ListBox's selected items cannot be bound, so the row's tags are set from them here.
        /// </summary>
        private void OnTagsChanged(object sender, SelectionChangedEventArgs e)
        {
            var tags = (ListBox)sender;
            ((Model.ImportTransaction)tags.DataContext).Tags = tags.SelectedItems.Cast<Model.Tag>().ToList();
        }
    }
}
