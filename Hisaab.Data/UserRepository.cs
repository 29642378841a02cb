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
	public class UserRepository : IUserRepository
	{
		#region members
		private readonly IDatabase _database;
		#endregion
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public UserRepository() : this(ServiceLocator.Current.GetInstance<IDatabase>()) {
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="database">IDatabase to use as the rep dal</param>
		public UserRepository(IDatabase database) {
			Contract.Requires<ArgumentNullException>(database != null, "database != null");

			_database = database;
		}
		#endregion
		#region API
		/// <summary>
		/// Returns a IQueryable of User
		/// </summary>
		/// <param name="filter">The entity to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of User</returns>
		public IQueryable<User> Query(User filter, int? pageNo, int? pageSize) {
			return UserFilter.Filter(_database.Users, filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a IQueryable of User
		/// </summary>
		/// <param name="filter">The expression to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of User</returns>
		public IQueryable<User> Filter(Expression<Func<User, bool>> filter, int? pageNo, int? pageSize) {
			return _database.Users.Where(filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a single User filtered by primary key
		/// </summary>
		/// <param name="id">PK to match</param>
		public User FindById(int id) {
			return UserFilter.Filter(_database.Users, new User{ Id = id }).FirstOrDefault();
		}
		
		/// <summary>
		/// Adds a new User
		/// </summary>
		/// <param name="entity">User object to add</param>
		/// <returns>PK of inserted record</returns>
		public int Add(User entity) {
			_database.Users.AddObject(entity);
			_database.SaveChanges();
			_database.Refresh(RefreshMode.StoreWins, entity);
			
			return entity.Id;
		}
		
		/// <summary>
		/// Updates an existing User
		/// </summary>
		/// <param name="entity">User object to update</param>
		public void Update(User entity) {
			var dbEntity = UserFilter.Filter(_database.Users, new User{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				dbEntity.Name = entity.Name;
			}
			
			_database.SaveChanges();
		}
		
		/// <summary>
		/// Deletes an existing User
		/// </summary>
		/// <param name="entity">User object to delete</param>
		public void Delete(User entity) {
			var dbEntity = UserFilter.Filter(_database.Users, new User{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				_database.Users.DeleteObject(dbEntity);
			}
			
			_database.SaveChanges();
		}
		
		//Custom
		public int ValidateUser(string username, string password) {
			if (string.IsNullOrWhiteSpace(username))
				return -1;
			var user =
				this._database.Users.Where(
					x => x.Name.ToLower() == username.ToLower() && x.Password.Equals(password))
					.SingleOrDefault();
			if (user != null) {
				return user.Id;
			}
			return -1;
		}
		#endregion
	}
}
