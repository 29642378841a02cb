namespace Hisaab.Client.Modules.Core.Bill.View
{
    #region Using Directives

    using System.Windows.Controls;
    using Hisaab.Client.Modules.Core.Bill.ViewModel;

    #endregion Using Directives

    /// <summary>
    /// Interaction logic for BillAddButton.xaml
    /// </summary>
    public partial class BillAddButton : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BillAddButton"/> class.
        /// </summary>
        public BillAddButton()
        {
            this.InitializeComponent();
            // Each button constructs its own view model when the control is created.
            this.DataContext = new BillAddButtonViewModel();
        }

        #endregion Constructor
    }
}
