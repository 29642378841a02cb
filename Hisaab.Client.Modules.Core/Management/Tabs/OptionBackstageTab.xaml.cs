/*
 * Code-behind for a backstage tab of the Fluent ribbon; it only loads the content defined in its
 * XAML.
 */
using Fluent;

namespace Hisaab.Client.Modules.Core.Management.Tabs
{
    public partial class OptionBackstageTab : BackstageTabItem
    {
        #region Constructors

        public OptionBackstageTab()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
