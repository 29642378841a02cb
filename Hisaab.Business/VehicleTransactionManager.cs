/*
 * Stores vehicle cost entries, each backed by a general ledger transaction. Add first sums the
 * entry's costs and records them as one negative transaction, dated now, on the entry's account.
 * It then saves the vehicle entry carrying that transaction's id. Update, Delete and the reads
 * touch only the vehicle entry repository, so the ledger transaction keeps its original amount and
 * date.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Common;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;

namespace Hisaab.Business
{
    public class VehicleTransactionManager : IVehicleTransactionManager
    {
        private readonly IVehicleTransactionRepository _vehicleTransactionRepository;
        private readonly ITransactionRepository _transactionRepository;

        /// <summary>
        /// The parameterless constructor resolves all three repositories from the service locator.
        /// </summary>
        public VehicleTransactionManager() :
            this(ServiceLocator.Current.GetInstance<IVehicleTransactionRepository>(),
                 ServiceLocator.Current.GetInstance<IVehicleRepository>(),
                 ServiceLocator.Current.GetInstance<ITransactionRepository>())
        {
        }

        public VehicleTransactionManager(IVehicleTransactionRepository vehicleTransactionRepository, IVehicleRepository vehicleRepository,
                                         ITransactionRepository transactionRepository)
        {
            Contract.Requires<ArgumentNullException>(vehicleTransactionRepository != null);
            Contract.Requires<ArgumentNullException>(vehicleRepository != null);
            Contract.Requires<ArgumentNullException>(transactionRepository != null);
            _vehicleTransactionRepository = vehicleTransactionRepository;
            _transactionRepository = transactionRepository;
        }

        public IEnumerable<VehicleTransaction> List(VehicleTransaction filter, int? pageNo, int? pageSize)
        {
            return _vehicleTransactionRepository.Query(ObjectMapper.Map<VehicleTransaction, Data.Entities.VehicleTransaction>(filter), pageNo, pageSize)
                .ToList()
                .Select(x => ObjectMapper.Map<Data.Entities.VehicleTransaction, VehicleTransaction>(x));
        }

        public int Add(VehicleTransaction entity)
        {
            // The ledger row must be saved first because the vehicle entry stores its id in
            // TransactionId, which is set on entity before entity is mapped.
            var transactionCost = CalculateTransactionTotal(entity);
            entity.TransactionId = _transactionRepository.Add(new Data.Entities.Transaction
            {
                Account = entity.Account,
                Amount = -transactionCost,
                Date = DateTime.Now,
                Title = GetFuelEntryTitle(entity)
            });
            return _vehicleTransactionRepository.Add(ObjectMapper.Map<VehicleTransaction, Data.Entities.VehicleTransaction>(entity));
        }

        public void Update(VehicleTransaction entity)
        {
            _vehicleTransactionRepository.Update(ObjectMapper.Map<VehicleTransaction, Data.Entities.VehicleTransaction>(entity));
        }

        public void Delete(VehicleTransaction entity)
        {
            _vehicleTransactionRepository.Delete(ObjectMapper.Map<VehicleTransaction, Data.Entities.VehicleTransaction>(entity));
        }

        public VehicleTransaction GetById(int id)
        {
            return ObjectMapper.Map<Data.Entities.VehicleTransaction, VehicleTransaction>(_vehicleTransactionRepository.FindById(id));
        }

        private decimal CalculateTransactionTotal(VehicleTransaction entity)
        {
            // Each unset cost counts as 0. Fuel 40, Oil null, Service 10 and Tires null give 50,
            // and with all four unset the total is 0.
            return (entity.Fuel.HasValue ? entity.Fuel.Value : 0) +
                   (entity.Oil.HasValue ? entity.Oil.Value : 0) +
                   (entity.Service.HasValue ? entity.Service.Value : 0) +
                   (entity.Tires.HasValue ? entity.Tires.Value : 0);
        }

        private string GetFuelEntryTitle(VehicleTransaction entity)
        {
            // The id is appended with no space, so VehicleId 7 gives 'Transaction for vehicle7'.
            return "Transaction for vehicle" + entity.VehicleId;
        }
    }
}
