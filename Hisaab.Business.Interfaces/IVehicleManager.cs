/*
 * Declares a vehicle lookup by id beside the generic manager operations.
 */
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
    public interface IVehicleManager : IManagerBase<Vehicle>
    {
        Vehicle GetById(int id);
    }
}
