/*
 * Maps business transactions to data entities and back around the transaction and tag
 * repositories, for listing, filtering, CRUD and linking transactions. Stored amounts carry the
 * sign, and the filters treat negative as expense and positive as income. For a transfer, Add
 * writes two rows that point at each other through RelatedTransactionId, and RelateTransactions
 * sets the same two-way link between existing rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Common;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;
using Tag = Hisaab.Business.Entities.Tag;

namespace Hisaab.Business
{
    public class TransactionManager : ITransactionManager
    {
        private readonly ITransactionRepository _transactionRepository;
        private readonly ITagRepository _tagRepository;

        public TransactionManager() :
            this(ServiceLocator.Current.GetInstance<ITransactionRepository>(), ServiceLocator.Current.GetInstance<ITagRepository>())
        {
        }

        public TransactionManager(ITransactionRepository transactionRepository, ITagRepository tagRepository)
        {
            // Only the transaction repository is checked; the tag repository is used only by
            // GetTransactionDetails.
            Contract.Requires<ArgumentNullException>(transactionRepository != null);
            _transactionRepository = transactionRepository;
            _tagRepository = tagRepository;
        }

        public IEnumerable<Transaction> List(Transaction filter, int? pageNo, int? pageSize)
        {
            // Results are ordered by date and materialised with ToList before each row is mapped
            // back to the business type.
            return _transactionRepository.Query(ObjectMapper.Map<Transaction, Data.Entities.Transaction>(filter), pageNo, pageSize)
                .OrderBy(x => x.Date).ToList().Select(x => ObjectMapper.Map<Data.Entities.Transaction, Transaction>(x));
        }

        public int Add(Transaction entity)
        {
            var transaction = ObjectMapper.Map<Transaction, Data.Entities.Transaction>(entity);
            // For a transfer, the counterpart in the linked account is saved first, always with a
            // positive amount, so that its id can be stored on this transaction.
            if (entity.IsTransferTransaction)
            {
                var relatedTransaction = new Data.Entities.Transaction
                {
                    Title = entity.Title,
                    Amount = Math.Abs(entity.Amount),
                    Account = entity.LinkedTransactionAccount,
                    Date = entity.LinkedTransactionDate,
                    Details = entity.Details,
                    RelatedTransactionId = null
                };

                transaction.RelatedTransactionId = _transactionRepository.Add(relatedTransaction);
                // The outgoing side is forced negative, so an Amount of either 50 or -50 gives +50
                // on the linked account and -50 here.
                if (transaction.Amount > 0)
                {
                    transaction.Amount = -transaction.Amount;
                }
            }

            var transactionId = _transactionRepository.Add(transaction);

            // Only now is the new id known, so the counterpart is reloaded and pointed back at it,
            // which completes the two-way link.
            if (entity.IsTransferTransaction)
            {
                var relatedTransaction = _transactionRepository.FindById(transaction.RelatedTransactionId.Value);
                if (relatedTransaction != null)
                {
                    relatedTransaction.RelatedTransactionId = transactionId;
                    _transactionRepository.Update(relatedTransaction);
                }
            }
            return transactionId;
        }

        public void Update(Transaction entity)
        {
            _transactionRepository.Update(ObjectMapper.Map<Transaction, Data.Entities.Transaction>(entity));
        }

        public void Delete(Transaction entity)
        {
            _transactionRepository.Delete(ObjectMapper.Map<Transaction, Data.Entities.Transaction>(entity));
        }

        public Transaction GetById(int id)
        {
            return ObjectMapper.Map<Data.Entities.Transaction, Transaction>(_transactionRepository.FindById(id));
        }

        public Transaction GetTransactionDetails(int id)
        {
            var transaction = ObjectMapper.Map<Data.Entities.Transaction, Transaction>(_transactionRepository.FindById(id));
            // Tags come from a separate query keyed by the same id.
            transaction.Tags = _tagRepository.GetTagsForTransaction(id).Select(x => ObjectMapper.Map<Data.Entities.Tag, Tag>(x));
            return transaction;
        }

        public IEnumerable<Transaction> FilteredList(TransactionFilter filter, int? filterAccountId)
        {
            // A null entity means no account filter. The predicate keeps negative amounts only
            // when IncludeExpanse is set and positive ones only when IncludeIncome is set, so zero
            // amounts are never returned.
            var result = _transactionRepository.QueryBetweenDates(
                filterAccountId.HasValue ? new Data.Entities.Transaction {Account = filterAccountId.Value} : null,
                filter.StartDate, filter.EndDate, filter.SortBy, filter.OrderBy,
                x => (filter.IncludeExpanse && x.Amount < 0) || (filter.IncludeIncome && x.Amount > 0));
            return result.Select(x => ObjectMapper.Map<Data.Entities.Transaction, Transaction>(x));
        }

        public void RelateTransactions(int sourceTransactionId, int destinationTransactionId)
        {
            var sourceTransaction = _transactionRepository.FindById(sourceTransactionId);
            // Each side is loaded, linked to the other and updated in turn, so both ids must
            // exist.
            sourceTransaction.RelatedTransactionId = destinationTransactionId;
            _transactionRepository.Update(sourceTransaction);

            var destinationTransaction = _transactionRepository.FindById(destinationTransactionId);
            destinationTransaction.RelatedTransactionId = sourceTransactionId;
            _transactionRepository.Update(destinationTransaction);
        }

        public IEnumerable<Transaction> FilteredListByTag(TransactionFilter filter, int? tagId)
        {
            // tagId must have a value, or .Value throws InvalidOperationException. The amount
            // predicate is the same as in FilteredList.
            var result = _transactionRepository.QueryBetweenDatesByTag(tagId.Value,
                filter.StartDate, filter.EndDate, filter.SortBy, filter.OrderBy,
                x => (filter.IncludeExpanse && x.Amount < 0) || (filter.IncludeIncome && x.Amount > 0));
            return result.Select(x => ObjectMapper.Map<Data.Entities.Transaction, Transaction>(x));
        }
    }
}
