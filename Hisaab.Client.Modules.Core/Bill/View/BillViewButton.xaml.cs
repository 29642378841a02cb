namespace Hisaab.Client.Modules.Core.Bill.View
{
    #region Using Directives

    using System.Windows.Controls;
    using Hisaab.Client.Modules.Core.Bill.ViewModel;

    #endregion Using Directives

    /// <summary>
    /// This view provides button for view bill
    /// </summary>
    public partial class BillViewButton : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BillViewButton"/> class.
        /// </summary>
        public BillViewButton()
        {
            this.InitializeComponent();
            // The view model is created directly, not through the container, so each button gets
            // its own instance.
            this.DataContext = new BillViewButtonViewModel();
        }

        #endregion Constructor
    }
}
