/*
 * Adds optional one-based paging to any query.
 */
using System.Linq;

namespace Hisaab.Data.Filters {
    public static class PageFilter {
        public static IQueryable<T> Page<T>(this IQueryable<T> collection, int? pageNo, int? pageSize) {
            if(pageNo != null && pageSize != null) {
                // Page 3 of size 10 skips 20 and takes 10; any zero or negative value matches
                // nothing.
                return collection.Where(item => pageNo.Value > 0 && pageSize.Value > 0).Skip(pageSize.Value * (pageNo.Value - 1)).Take(pageSize.Value);
            }
            return collection;
        }
    }
}
