using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using CommonServiceLocator;
using Hisaab.Data.Entities;
using Hisaab.Data.Filters;
using Hisaab.Data.Interfaces;

namespace Hisaab.Data
{
	public class VehicleTransactionRepository : IVehicleTransactionRepository
	{
		#region members
		private readonly IDatabase _database;
		#endregion
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public VehicleTransactionRepository() : this(ServiceLocator.Current.GetInstance<IDatabase>()) {
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="database">IDatabase to use as the rep dal</param>
		public VehicleTransactionRepository(IDatabase database) {
			Contract.Requires<ArgumentNullException>(database != null, "database != null");

			_database = database;
		}
		#endregion
		#region API
		/// <summary>
		/// Returns a IQueryable of VehicleTransaction
		/// </summary>
		/// <param name="filter">The entity to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of VehicleTransaction</returns>
		public IQueryable<VehicleTransaction> Query(VehicleTransaction filter, int? pageNo, int? pageSize) {
			return VehicleTransactionFilter.Filter(_database.VehicleTransactions, filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a IQueryable of VehicleTransaction
		/// </summary>
		/// <param name="filter">The expression to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of VehicleTransaction</returns>
		public IQueryable<VehicleTransaction> Filter(Expression<Func<VehicleTransaction, bool>> filter, int? pageNo, int? pageSize) {
			return _database.VehicleTransactions.Where(filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a single VehicleTransaction filtered by primary key
		/// </summary>
		/// <param name="id">PK to match</param>
		public VehicleTransaction FindById(int id) {
			return VehicleTransactionFilter.Filter(_database.VehicleTransactions, new VehicleTransaction{ Id = id }).FirstOrDefault();
		}
		
		/// <summary>
		/// Adds a new VehicleTransaction
		/// </summary>
		/// <param name="entity">VehicleTransaction object to add</param>
		/// <returns>PK of inserted record</returns>
		public int Add(VehicleTransaction entity) {
			_database.VehicleTransactions.AddObject(entity);
			_database.SaveChanges();
			_database.Refresh(RefreshMode.StoreWins, entity);
			
			return entity.Id;
		}
		
		/// <summary>
		/// Updates an existing VehicleTransaction
		/// </summary>
		/// <param name="entity">VehicleTransaction object to update</param>
		public void Update(VehicleTransaction entity) {
			var dbEntity = VehicleTransactionFilter.Filter(_database.VehicleTransactions, new VehicleTransaction{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				dbEntity.Id = entity.Id;
				dbEntity.TransactionId = entity.TransactionId;
				dbEntity.Fill = entity.Fill;
				dbEntity.Fuel = entity.Fuel;
				dbEntity.Milage = entity.Milage;
				dbEntity.Oil = entity.Oil;
				dbEntity.Service = entity.Service;
				dbEntity.Tires = entity.Tires;
				dbEntity.VehicleId = entity.VehicleId;
			}
			
			_database.SaveChanges();
		}
		
		/// <summary>
		/// Deletes an existing VehicleTransaction
		/// </summary>
		/// <param name="entity">VehicleTransaction object to delete</param>
		public void Delete(VehicleTransaction entity) {
			var dbEntity = VehicleTransactionFilter.Filter(_database.VehicleTransactions, new VehicleTransaction{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				_database.VehicleTransactions.DeleteObject(dbEntity);
			}
			
			_database.SaveChanges();
		}
		#endregion
	}
}
