/*
 * Code-behind for the targets list control: it loads its XAML and then sets a new targets view
 * model as data context.
 */
namespace Hisaab.Client.Modules.Core.Target.View
{
    using System.Windows.Controls;
    using Hisaab.Client.Common;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using CommonServiceLocator;

    public partial class Targets : UserControl
    {
        public Targets()
        {
            InitializeComponent();

            DataContext = new ViewModel.TargetsViewModel();
        }
    }
}
