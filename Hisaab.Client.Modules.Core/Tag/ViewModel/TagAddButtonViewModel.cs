/*
 * View model for the add-tag button; it exposes one AddTagCommand instance, created in the
 * constructor, for the button to bind to.
 */
using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Tag.Commands;

namespace Hisaab.Client.Modules.Core.Tag.ViewModel
{
    public class TagAddButtonViewModel : ViewModelBase
    {
        #region Constructor

        public TagAddButtonViewModel()
        {
            AddTag = new AddTagCommand();
        }

        #endregion Constructor

        #region Command Properties

        public ICommand AddTag { get; set; }

        #endregion Command Properties
    }
}
