/*
 * Declares transaction lookups by id, a separate detail fetch, filtered listing narrowed by an
 * optional account or tag id, and relating a source transaction to a destination one.
 */
using System.Collections.Generic;
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
	public interface ITransactionManager : IManagerBase<Transaction>
	{
        Transaction GetById(int id);

        Transaction GetTransactionDetails(int id);

        IEnumerable<Transaction> FilteredList(TransactionFilter filter, int? filterAccountId);

        void RelateTransactions(int sourceTransactionId, int destinationTransactionId);

        IEnumerable<Transaction> FilteredListByTag(TransactionFilter filter, int? tagId);
	}
}
