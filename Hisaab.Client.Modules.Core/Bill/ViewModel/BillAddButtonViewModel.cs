/*
 * Exposes an add-bill command for a button view; the command object is created once in the
 * constructor and receives this view model.
 */
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Modules.Core.Bill.Commands;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;

namespace Hisaab.Client.Modules.Core.Bill.ViewModel
{
    public class BillAddButtonViewModel : ViewModelBase
    {
        public BillAddButtonViewModel()
        {
            AddBill = new AddBillCommand(this);
        }

        public ICommand AddBill { get; set; }

    }
}
