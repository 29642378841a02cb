/*
 * Declares bill lookups by id or name beside the generic manager operations.
 */
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
    public interface IBillManager : IManagerBase<Bill>
    {
        Bill GetById(int id);

        Bill GetByName(string billName);
    }
}
