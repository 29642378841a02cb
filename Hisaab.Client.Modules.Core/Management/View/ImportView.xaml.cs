/*
 * Sets up the import screen and binds it to an ImportViewModel it creates itself.
 */
using System.Windows.Controls;
using Hisaab.Client.Modules.Core.Management.ViewModel;

namespace Hisaab.Client.Modules.Core.Management.View
{
	/// <summary>
	/// Interaction logic for ImportView.xaml
	/// </summary>
	public partial class ImportView : UserControl
	{
		public ImportView()
		{
			InitializeComponent();
			DataContext = new ImportViewModel();
		}
	}
}
