/*
 * View model for the view-targets button; its constructor creates one ViewTargetsCommand and
 * exposes it through a settable property for binding.
 */
using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Target.Commands;

namespace Hisaab.Client.Modules.Core.Target.ViewModel
{
    public class TargetViewButtonViewModel : ViewModelBase
    {
        #region Constructor

        public TargetViewButtonViewModel()
        {
            ViewTargets = new ViewTargetsCommand();
        }

        #endregion Constructor

        #region Command Properties

        public ICommand ViewTargets { get; set; }

        #endregion Command Properties
    }
}
