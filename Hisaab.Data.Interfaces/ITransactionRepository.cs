/*
 * Transaction repository with date-range queries, by example transaction or by tag, with sort
 * field, direction and an extra predicate.
 */
using System;
using System.Collections.Generic;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface ITransactionRepository : IBaseRepository<Transaction>, IReadOnlyRepository<Transaction>
    {
        /// <summary>
        /// additionalFilter is a plain delegate, not an expression tree, so it cannot be translated
        /// into the database query.
        /// </summary>
        IEnumerable<Transaction> QueryBetweenDates(Transaction filter, DateTime startDate, DateTime endDate, SortByType sortBy, OrderByType orderBy, Func<Transaction, bool> additionalFilter);
        /// <summary>
        /// Same in-memory filtering applies to additionalFilter here.
        /// </summary>
        IEnumerable<Transaction> QueryBetweenDatesByTag(int tagId, DateTime startDate, DateTime endDate, SortByType sortBy, OrderByType orderBy, Func<Transaction, bool> additionalFilter);
    }
}
