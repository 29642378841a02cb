using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using Fluent;
using Hisaab.Client.Modules.Core.Tag.ViewModel;

namespace Hisaab.Client.Modules.Core.Tag.View
{
    /// <summary>
    /// Ribbon tab for tags
    /// </summary>
    public partial class TagsTab : RibbonTabItem
    {
        #region << Constructors >>
        /// <summary>
        /// Initializes a new instance of the <see cref="TagsTab"/> class.
        /// </summary>
        public TagsTab()
        {
            // The tab's content comes entirely from its XAML.
            InitializeComponent();
        }
        #endregion

    }
}
