/*
 * Exposes four add-transaction commands for a button, each given this view model; three fix the
 * transaction type to Expanse, Income or Transfer.
 */
using System.Windows.Input;
using Hisaab.Client.Common.BaseClasses;
using Hisaab.Client.Model;
using Hisaab.Client.Modules.Core.Transaction.Commands;

namespace Hisaab.Client.Modules.Core.Transaction.ViewModel
{
	public class TransactionAddButtonViewModel:ViewModelBase
	{
		public TransactionAddButtonViewModel()
		{
			// This command is built without a transaction type.
			AddTransaction = new AddTransactionCommand(this);
			AddExpanse  = new AddTransactionCommand(this, TransactionTypes.Expanse);
			AddIncome = new AddTransactionCommand(this, TransactionTypes.Income);
			AddTransfer = new AddTransactionCommand(this, TransactionTypes.Transfer);
		}

		public ICommand AddTransaction { get; set; }
		public ICommand AddExpanse { get; set; }
		public ICommand AddIncome { get; set; }
		public ICommand AddTransfer { get; set; }
	}

}
