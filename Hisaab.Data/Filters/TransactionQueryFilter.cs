using System;
using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters and orders transactions. Amount, Date and RelatedTransactionId are never compared
    /// by Filter, as mapping always fills them.
    /// </summary>
    public static class TransactionQueryFilter {
        public static IQueryable<Transaction> Filter(this IQueryable<Transaction> query, Transaction filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var account = filter.Account;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (account != 0) query = query.Where(x => x.Account == account);
            return query;
        }

        public static IQueryable<Transaction> BetweenDates(this IQueryable<Transaction> query, Transaction filter, DateTime startDate, DateTime endDate) {
            return query.Filter(filter).BetweenDates(startDate, endDate);
        }

        /// <summary>
        /// From the start (none when it is DateTime.MinValue) to the whole end day.
        /// </summary>
        public static IQueryable<Transaction> BetweenDates(this IQueryable<Transaction> query, DateTime startDate, DateTime endDate) {
            var dayAfterEnd = endDate.Date.AddDays(1);
            if (startDate != DateTime.MinValue) query = query.Where(x => x.Date >= startDate);
            return query.Where(x => x.Date < dayAfterEnd);
        }

        /// <summary>
        /// Keeps the rows with the tag; a tag id of 0 keeps every row.
        /// </summary>
        public static IQueryable<Transaction> FilterByTag(this IQueryable<Transaction> query, int tagId) {
            if (tagId != 0) query = query.Where(x => x.Tags.Any(t => t.Id == tagId));
            return query;
        }

        /// <summary>
        /// Orders by date (also for an unknown key), by amount as shown (without sign) or by type
        /// (expenses, stored negative, before income); descending unless Ascending is asked.
        /// </summary>
        public static IQueryable<Transaction> OrderTransactions(this IQueryable<Transaction> query, SortByType sortBy, OrderByType orderBy) {
            var descending = orderBy != OrderByType.Ascending;
            switch (sortBy) {
                case SortByType.Amount:
                    return descending ? query.OrderByDescending(x => Math.Abs(x.Amount)) : query.OrderBy(x => Math.Abs(x.Amount));
                case SortByType.Type:
                    return descending ? query.OrderByDescending(x => x.Amount < 0 ? 1 : 2) : query.OrderBy(x => x.Amount < 0 ? 1 : 2);
                default:
                    return descending ? query.OrderByDescending(x => x.Date) : query.OrderBy(x => x.Date);
            }
        }
    }
}
