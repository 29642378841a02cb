/*
 * Provides list, add, update, delete and lookup of vehicles by mapping between the business and
 * data vehicle types with ObjectMapper. Each call goes straight to the vehicle repository, and
 * this class keeps no state of its own apart from that repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hisaab.Common;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;
using Hisaab.Business.Interfaces;
using System.Diagnostics.Contracts;

namespace Hisaab.Business
{
    /// <summary>
    /// Manager class for Vehicle entity.
    /// </summary>
    public class VehicleManager : IVehicleManager
    {

        #region Variables

        private readonly IVehicleRepository _vehicleRepository;

        #endregion

        #region Ctors

        /// <summary>
        /// Default ctor.
        /// </summary>
        public VehicleManager()
            : this(ServiceLocator.Current.GetInstance<IVehicleRepository>())
        {
        }

        /// <summary>
        /// Parameterized ctor.
        /// </summary>
        /// <param name="vehicleRepository">vehicleRepository</param>
        public VehicleManager(IVehicleRepository vehicleRepository)
        {
            // Preconditions
            Contract.Requires<ArgumentNullException>(vehicleRepository != null, "vehicleRepository != null");

            _vehicleRepository = vehicleRepository;
        }

        #endregion


        public IEnumerable<Entities.Vehicle> List(Entities.Vehicle filter, int? pageNo, int? pageSize)
        {
            // The filter and paging values go to the repository as given. Results are materialized
            // with ToList, but the mapping to business vehicles is deferred and is repeated on
            // each enumeration.
            return _vehicleRepository.Query(ObjectMapper.Map<Entities.Vehicle, Data.Entities.Vehicle>(filter), pageNo, pageSize).ToList().Select(x =>
            {
                return ObjectMapper.Map<Data.Entities.Vehicle, Entities.Vehicle>(x);
            });
        }

        public int Add(Entities.Vehicle entity)
        {
            // Returns the id that the repository's Add gives back.
            return _vehicleRepository.Add(ObjectMapper.Map<Entities.Vehicle, Data.Entities.Vehicle>(entity));
        }

        public void Update(Entities.Vehicle entity)
        {
            _vehicleRepository.Update(ObjectMapper.Map<Entities.Vehicle, Data.Entities.Vehicle>(entity));
        }

        public void Delete(Entities.Vehicle entity)
        {
            _vehicleRepository.Delete(ObjectMapper.Map<Entities.Vehicle, Data.Entities.Vehicle>(entity));
        }

        public Entities.Vehicle GetById(int id)
        {
            // Maps whatever FindById returns, so any result for a missing id depends on the
            // repository and the mapper.
            return ObjectMapper.Map<Data.Entities.Vehicle, Entities.Vehicle>(_vehicleRepository.FindById(id));
        }
    }
}
