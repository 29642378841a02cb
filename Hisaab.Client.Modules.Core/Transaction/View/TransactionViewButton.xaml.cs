/*
 * Code-behind for a button control that loads its XAML and binds itself to its own new
 * TransactionViewButtonViewModel.
 */
using System.Windows.Controls;

namespace Hisaab.Client.Modules.Core.Transaction.View
{
	/// <summary>
	/// Interaction logic for TransactionViewButton.xaml
	/// </summary>
	public partial class TransactionViewButton : UserControl
	{
		public TransactionViewButton()
		{
			InitializeComponent();
			DataContext = new ViewModel.TransactionViewButtonViewModel();
		}




	}
}
