using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters users by Id and Name when set, as AccountFilter does.
    /// </summary>
    public static class UserFilter {
        public static IQueryable<User> Filter(this IQueryable<User> query, User filter) {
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
