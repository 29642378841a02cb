using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Tag.Commands;

namespace Hisaab.Client.Modules.Core.Tag.ViewModel
{
    /// <summary>
    /// ViewModel for View Tags button on Ribbon
    /// </summary>
    public class TagViewButtonViewModel : ViewModelBase
    {
        #region << Constructor >>
        /// <summary>
        /// Initializes a new instance of the <see cref="TagViewButtonViewModel"/> class.
        /// </summary>
        public TagViewButtonViewModel()
        {
            // The command is handed this view model as its owner when created.
            ViewTags = new ViewTagsCommand(this);

        }
        #endregion

        #region << public Properties >>

        /// <summary>
        /// Gets or sets the view tags command.
        /// </summary>
        /// <value>The view tags command.</value>
        public ICommand ViewTags { get; set; }
        #endregion

    }
}
