/*
 * Tab view model for bills; its only work is setting the tab title to "Bills".
 */
using Hisaab.Client.Common.BaseClasses;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    public class BillsViewModel : TabViewModel
    {
        #region Constructor

        public BillsViewModel()
        {
            Title = "Bills";
        }

        #endregion Constructor


    }
}
