using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Target.Commands;

namespace Hisaab.Client.Modules.Core.Target.ViewModel
{
    /// <summary>
    /// ViewModel for Add Target button on Ribbon
    /// </summary>
    public class TargetAddButtonViewModel : ViewModelBase
    {
        #region << Constructor >>
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetAddButtonViewModel"/> class.
        /// </summary>
        public TargetAddButtonViewModel()
        {
            // The command is created once per button view model. The ribbon binds to it through
            // this property.
            AddTarget = new AddTargetCommand();
        }
        #endregion

        #region << public Properties >>
        /// <summary>
        /// Gets or sets the add target command.
        /// </summary>
        /// <value>The add target command.</value>
        public ICommand AddTarget { get; set; }
        #endregion

    }
}
