/*
 * Narrows a vehicle query by the filter's set members, each adding one more Where condition to the
 * query.
 */
using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters vehicles by Id, Title and UserId when set, as AccountFilter does.
    /// </summary>
    public static class VehicleFilter {
        public static IQueryable<Vehicle> Filter(this IQueryable<Vehicle> query, Vehicle filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var title = filter.Title;
            // A null UserId becomes 0, so both null and 0 leave the owner unfiltered.
            var userId = filter.UserId ?? 0;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (!string.IsNullOrEmpty(title)) query = query.Where(x => x.Title == title);
            if (userId != 0) query = query.Where(x => x.UserId == userId);
            return query;
        }
    }
}
