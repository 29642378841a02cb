using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using CommonServiceLocator;
using Hisaab.Data.Filters;
using Hisaab.Data.Entities;
using Hisaab.Data.Interfaces;

namespace Hisaab.Data
{
	public class TargetRepository : ITargetRepository
	{
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public TargetRepository() : this(ServiceLocator.Current.GetInstance<IDatabase>()) {
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="database">IDatabase to use as the rep dal</param>
		public TargetRepository(IDatabase database) {
			Contract.Requires<ArgumentNullException>(database != null, "database != null");

			_database = database;
		}
		#endregion
		#region members
		private readonly IDatabase _database;
		#endregion
		#region API
		/// <summary>
		/// Returns a IQueryable of Target
		/// </summary>
		/// <param name="filter">The entity to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of Target</returns>
		public IQueryable<Target> Query(Target filter, int? pageNo = null, int? pageSize = null) {
			return TargetFilter.Filter(_database.Targets, filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a IQueryable of Target
		/// </summary>
		/// <param name="filter">The expression to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>Query of Target</returns>
		public IQueryable<Target> Filter(Expression<Func<Target, bool>> filter, int? pageNo = null, int? pageSize = null) {
			return _database.Targets.Where(filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a single Target filtered by primary key
		/// </summary>
		/// <param name="id">PK to match</param>
		public Target FindById(int id) {
			return TargetFilter.Filter(_database.Targets, new Target{ Id = id }).FirstOrDefault();
		}
		
		/// <summary>
		/// Adds a new Target
		/// </summary>
		/// <param name="entity">Target object to add</param>
		/// <returns>PK of inserted record</returns>
		public int Add(Target entity) {
			_database.Targets.AddObject(entity);
			_database.SaveChanges();
			_database.Refresh(RefreshMode.StoreWins, entity);
			
			return entity.Id;
		}
		
		/// <summary>
		/// Updates an existing Target
		/// </summary>
		/// <param name="entity">Target object to update</param>
		public void Update(Target entity) {
			var dbEntity = TargetFilter.Filter(_database.Targets, new Target{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				dbEntity.Title = entity.Title;
				dbEntity.TargetType = entity.TargetType;
				dbEntity.TargetDate = entity.TargetDate;
				dbEntity.TagId = entity.TagId;
				dbEntity.AccountId = entity.AccountId;
				dbEntity.Amount = entity.Amount;
			}
			
			_database.SaveChanges();
		}
		
		/// <summary>
		/// Deletes an existing Target
		/// </summary>
		/// <param name="entity">Target object to delete</param>
		public void Delete(Target entity) {
			var dbEntity = TargetFilter.Filter(_database.Targets, new Target{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				_database.Targets.DeleteObject(dbEntity);
			}
			
			_database.SaveChanges();
		}
		#endregion
	}
}
