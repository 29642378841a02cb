namespace Hisaab.Client.Modules.Core.Bill.View
{
    #region Using Directives

    using System.Windows.Controls;
    using Hisaab.Client.Modules.Core.Bill.ViewModel;

    #endregion Using Directives

    /// <summary>
    /// This class provides editor for bill
    /// </summary>
    public partial class BillEditor : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BillEditor"/> class.
        /// </summary>
        public BillEditor()
        {
            this.InitializeComponent();

            // Each editor instance creates its own view model, so no state is shared between open
            // editors.
            this.DataContext = new BillEditorViewModel();
        }

        #endregion Constructor
    }
}
