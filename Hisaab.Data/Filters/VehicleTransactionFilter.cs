/*
 * Narrows a vehicle cost query by the filter's set members, with every condition stacking on the
 * last.
 */
using System.Linq;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Filters {
    /// <summary>
    /// Filters vehicle costs by Id, VehicleId and TransactionId when set, as AccountFilter does.
    /// </summary>
    public static class VehicleTransactionFilter {
        public static IQueryable<VehicleTransaction> Filter(this IQueryable<VehicleTransaction> query, VehicleTransaction filter) {
            if (filter == null) {
                return query;
            }
            var id = filter.Id;
            var vehicleId = filter.VehicleId;
            var transactionId = filter.TransactionId;
            // For example, a filter with VehicleId 3 keeps every cost of vehicle 3, and adding
            // TransactionId 7 narrows that to the rows that link vehicle 3 to transaction 7.
            if (id != 0) query = query.Where(x => x.Id == id);
            if (vehicleId != 0) query = query.Where(x => x.VehicleId == vehicleId);
            if (transactionId != 0) query = query.Where(x => x.TransactionId == transactionId);
            return query;
        }
    }
}
