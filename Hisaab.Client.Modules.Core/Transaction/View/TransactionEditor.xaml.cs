using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Transaction.ViewModel;

namespace Hisaab.Client.Modules.Core.Transaction.View
{
    /// <summary>
    /// Interaction logic for TransactionEditor.xaml; the tags selected in the list are the transaction's tags.
    /// </summary>
    public partial class TransactionEditor : UserControl
    {
        public TransactionEditor()
        {
            InitializeComponent();
            DataContext = new TransactionEditorViewModel();
        }

        private TransactionEditorViewModel ViewModel
        {
            get { return (TransactionEditorViewModel)DataContext; }
        }

        /// <summary>
        /// Selects the transaction's tags in the list; navigation has set the transaction by then.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var tagIds = ViewModel.SelectedTransaction.Tags.Select(t => t.TagId).ToList();
            tagList.UnselectAll();
            foreach (var tag in ViewModel.Tags.Where(t => tagIds.Contains(t.TagId)))
            {
                tagList.SelectedItems.Add(tag);
            }
        }

        private void OnTagsChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModel.SelectedTransaction.Tags = tagList.SelectedItems.Cast<Model.Tag>().ToList();
        }
    }
}
