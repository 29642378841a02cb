using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters tags by Id, Owner and Name when set, as AccountFilter does.
    /// </summary>
    public static class TagFilter {
        public static IQueryable<Tag> Filter(this IQueryable<Tag> query, Tag filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var owner = filter.Owner;
            var name = filter.Name;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (owner != 0) query = query.Where(x => x.Owner == owner);
            if (!string.IsNullOrEmpty(name)) query = query.Where(x => x.Name == name);
            return query;
        }

        /// <summary>
        /// The tags linked to the transaction.
        /// </summary>
        public static IQueryable<Tag> FilterByTransaction(this IQueryable<Tag> query, int transactionId) {
            return query.Where(x => x.Transactions.Any(t => t.Id == transactionId));
        }
    }
}
