namespace Hisaab.Client.Modules.Core.Target.View
{
    #region Using Directives

    using System.Windows.Controls;
    using Hisaab.Client.Modules.Core.Target.ViewModel;

    #endregion Using Directives

    /// <summary>
    /// This class provides UI and ViewModel Binding for TargetViewButton
    /// </summary>
    public partial class TargetViewButton : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetViewButton"/> class.
        /// </summary>
        public TargetViewButton()
        {
            this.InitializeComponent();
            // Binding is set in code after InitializeComponent, so XAML bindings resolve against
            // this new view model.
            this.DataContext = new TargetViewButtonViewModel();
        }
    }
}
