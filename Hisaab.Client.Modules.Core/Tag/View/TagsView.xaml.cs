using System.Windows;
using System.Windows.Controls;
using Hisaab.Client.Common.Commands;
using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    /// <summary>
    /// Interaction logic for TagsView.xaml
    /// </summary>
    public partial class TagsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagsView"/> class.
        /// </summary>
        public TagsView()
        {
            // The view model is set after the XAML is loaded, so bindings resolve once DataContext
            // changes.
            InitializeComponent();

            // Each view builds its own TagsViewModel rather than receiving one from the container.
            DataContext = new TagsViewModel();
        }
        
    }
}
