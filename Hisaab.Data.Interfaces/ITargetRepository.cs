/*
 * Target storage that combines the base repository with read-only queries.
 */
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface ITargetRepository : IBaseRepository<Target>, IReadOnlyRepository<Target>
    {
    }
}
