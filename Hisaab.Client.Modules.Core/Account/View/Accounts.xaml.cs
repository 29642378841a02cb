namespace Hisaab.Client.Modules.Core.Account.View
{
    #region Using Directives

    using System.Windows.Controls;
    using Hisaab.Client.Modules.Core.Account.ViewModel;

    #endregion Using Directives

    /// <summary>
    /// This class provides UI for accounts management and Report
    /// </summary>
    public partial class Accounts : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Accounts"/> class.
        /// </summary>
        public Accounts()
        {
            this.InitializeComponent();
            // The view model is built here, so the accounts view does not depend on a DataContext
            // supplied by its host.
            this.DataContext = new AccountsViewModel();
        }

        #endregion Constructor
    }
}
