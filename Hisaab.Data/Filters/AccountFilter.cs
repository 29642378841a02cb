using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters by the members a filter entity sets: a null filter keeps every row, and zero, null
    /// or empty values are not compared. Values are copied to locals so the query can run in SQL.
    /// </summary>
    public static class AccountFilter {
        public static IQueryable<Account> Filter(this IQueryable<Account> query, Account filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var ownerId = filter.OwnerId;
            var accountType = filter.AccountType;
            var name = filter.Name;
            var accountNumber = filter.AccountNumber;
            var isClosed = filter.IsClosed;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (ownerId != 0) query = query.Where(x => x.OwnerId == ownerId);
            if (accountType != 0) query = query.Where(x => x.AccountType == accountType);
            if (!string.IsNullOrEmpty(name)) query = query.Where(x => x.Name == name);
            if (!string.IsNullOrEmpty(accountNumber)) query = query.Where(x => x.AccountNumber == accountNumber);
            if (isClosed.HasValue) query = query.Where(x => x.IsClosed == isClosed);
            return query;
        }
    }
}
