/*
 * Reads and writes transactions through one shared IDatabase. Query, Filter and FindById compose
 * deferred queries, and the date-range methods return finished lists. Add and Update link only
 * tags whose Id already exists as a stored Tag and silently drop the rest. Each write calls
 * SaveChanges and then reloads every transaction from the store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;
using Hisaab.Common;
using Hisaab.Data.Entities;
using Hisaab.Data.Filters;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;

namespace Hisaab.Data {
    public class TransactionRepository : ITransactionRepository {
        private readonly IDatabase _database; 

        /// <summary>
        /// Resolves IDatabase from the service locator, so the locator must be configured before
        /// this constructor runs.
        /// </summary>
        public TransactionRepository()
            : this(ServiceLocator.Current.GetInstance<IDatabase>()) {
        }

        public TransactionRepository(IDatabase database) {
            // Rejects a null database at construction.
            Contract.Requires<ArgumentNullException>(database != null);
            this._database = database;
        }

        /// <summary>
        /// The query is deferred, and paging is applied after filtering, so page numbers count
        /// matching rows only.
        /// </summary>
        public IQueryable<Transaction> Query(Transaction filter, int? pageNo, int? pageSize) {
            return _database.Transactions.Filter(filter).Page(pageNo, pageSize);
        }

        public IQueryable<Transaction> Filter(Expression<Func<Transaction, bool>> filter, int? pageNo, int? pageSize) {
            return _database.Transactions.Where(filter).Page(pageNo, pageSize);
        }

        public Transaction FindById(int id) {
            // Searches with a filter that sets only Id, and returns null when no row matches.
            return _database.Transactions.Filter(new Transaction() {Id = id}).FirstOrDefault();
        }

        public int Add(Transaction entity) {
            // Each incoming tag is swapped for the stored Tag with the same Id, and unknown Ids
            // are left out.
            var tags = new List<Tag>();
            foreach(var tag in entity.Tags) {
                var t = _database.Tags.Where(x => x.Id == tag.Id).FirstOrDefault();
                if(t != null) {
                    tags.Add(t);
                }    
            }

            entity.Tags = tags;
            _database.Transactions.AddObject(entity);
            _database.SaveChanges();
            // StoreWins overwrites the in-memory values of all tracked transactions with the
            // stored values. The returned Id is read after saving.
            _database.Refresh(System.Data.Objects.RefreshMode.StoreWins,_database.Transactions);
            return entity.Id;
        }

        public void Update(Transaction entity) {
            // When no row has this Id, nothing is changed, but SaveChanges and Refresh still run.
            var transaction = _database.Transactions.Filter(new Transaction() {Id =entity.Id}).FirstOrDefault();
            if (transaction != null) {
                // Only these five fields and the tags are copied; other fields keep their stored
                // values.
                transaction.Title = entity.Title;
                transaction.Account = entity.Account;
                transaction.Amount = entity.Amount;
                transaction.Details = entity.Details;
                transaction.Date = entity.Date;
                // Tag links are rebuilt from scratch: old links are removed and only the incoming
                // tags that exist are linked again. The incoming tags are read first, as entity may be
                // the tracked row itself.
                var tags = entity.Tags.ToList();
                transaction.Tags.Clear();
                
                foreach(var tag in tags) {
                    var t = _database.Tags.Where(x => x.Id == tag.Id).FirstOrDefault();
                    if (t != null) {
                        transaction.Tags.Add(t);
                    }
                }
            }         
            _database.SaveChanges();
            _database.Refresh(System.Data.Objects.RefreshMode.StoreWins, _database.Transactions);
        }

        public void Delete(Transaction entity) {
            // Only entity.Id is used, and a missing row is ignored without error.
            var transaction = _database.Transactions.Filter(new Transaction() {Id = entity.Id}).FirstOrDefault();
            if(transaction != null) {
                _database.Transactions.DeleteObject(transaction);
            }
            _database.SaveChanges();
            _database.Refresh(System.Data.Objects.RefreshMode.StoreWins, _database.Transactions);
        }

        public IEnumerable<Transaction> QueryBetweenDates(Transaction filter, DateTime startDate, DateTime endDate, SortByType sortBy, OrderByType orderBy, Func<Transaction,bool> additionalFilter) {
            // The extra condition is a Func, not an expression, so from here on filtering and
            // ordering run in memory over every transaction returned by BetweenDates;
            // AsQueryable only lets OrderTransactions accept the in-memory sequence.
            var filteredQuery = _database.Transactions
                .BetweenDates(filter, startDate, endDate)
                .Where(additionalFilter ?? new Func<Transaction,bool>(x => {return true;}))
                .AsQueryable()
                .OrderTransactions(sortBy, orderBy);
            // ToList runs the ordering now, so callers get a fixed list rather than a query.
            return filteredQuery.ToList();
        }

        public IEnumerable<Transaction> QueryBetweenDatesByTag(int tagId, DateTime startDate, DateTime endDate, SortByType sortBy, OrderByType orderBy, Func<Transaction, bool> additionalFilter) {
            // Narrows to the tag first, then to the date range. After that it filters in memory,
            // orders and materialises in the same way as QueryBetweenDates.
            var filteredQuery = _database.Transactions.FilterByTag(tagId)
                .BetweenDates(startDate, endDate)
                .Where(additionalFilter ?? new Func<Transaction, bool>(x => { return true; }))
                .AsQueryable()
                .OrderTransactions(sortBy, orderBy);
            return filteredQuery.ToList();
        }
    }
}
