using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters bills by Id and Name when set, as AccountFilter does; the nullable columns only
    /// when they hold a value. Amount is never compared, as mapping always fills it.
    /// </summary>
    public static class BillFilter {
        public static IQueryable<Bill> Filter(this IQueryable<Bill> query, Bill filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var name = filter.Name;
            var dueDate = filter.DueDate;
            var paid = filter.Paid;
            var recurring = filter.Recurring;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (!string.IsNullOrEmpty(name)) query = query.Where(x => x.Name == name);
            if (dueDate.HasValue) query = query.Where(x => x.DueDate == dueDate);
            if (paid.HasValue) query = query.Where(x => x.Paid == paid);
            if (recurring.HasValue) query = query.Where(x => x.Recurring == recurring);
            return query;
        }
    }
}
