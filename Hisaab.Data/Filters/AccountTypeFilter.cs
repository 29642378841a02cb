using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters account types by Id and Name when set, as AccountFilter does.
    /// </summary>
    public static class AccountTypeFilter {
        public static IQueryable<AccountType> Filter(this IQueryable<AccountType> query, AccountType filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var name = filter.Name;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (!string.IsNullOrEmpty(name)) query = query.Where(x => x.Name == name);
            return query;
        }
    }
}
