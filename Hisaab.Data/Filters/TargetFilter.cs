using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters targets by Id, TargetType, Title, TagId and AccountId when set, as AccountFilter
    /// does. Amount and TargetDate are never compared.
    /// </summary>
    public static class TargetFilter {
        public static IQueryable<Target> Filter(this IQueryable<Target> query, Target filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var targetType = filter.TargetType;
            var title = filter.Title;
            var tagId = filter.TagId ?? 0;
            var accountId = filter.AccountId ?? 0;
            if (id != 0) query = query.Where(x => x.Id == id);
            if (targetType != 0) query = query.Where(x => x.TargetType == targetType);
            if (!string.IsNullOrEmpty(title)) query = query.Where(x => x.Title == title);
            if (tagId != 0) query = query.Where(x => x.TagId == tagId);
            if (accountId != 0) query = query.Where(x => x.AccountId == accountId);
            return query;
        }
    }
}
