using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    /// <summary>
    /// Interaction logic for TagView.xaml
    /// </summary>
    public partial class TagView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagView"/> class.
        /// </summary>
        public TagView()
        {
            // The view builds its own TagViewModel, so it needs no container registration.
            InitializeComponent();

            DataContext = new TagViewModel();
        }
        
    }
}
