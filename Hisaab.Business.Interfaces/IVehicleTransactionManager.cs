/*
 * Declares a vehicle transaction lookup by id beside the generic manager operations.
 */
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
    public interface IVehicleTransactionManager : IManagerBase<VehicleTransaction>
    {
        VehicleTransaction GetById(int id);
    }
}
