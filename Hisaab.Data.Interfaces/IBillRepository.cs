/*
 * Bill storage that combines the base repository with read-only queries.
 */
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface IBillRepository : IBaseRepository<Bill>, IReadOnlyRepository<Bill>
    {
    }
}
