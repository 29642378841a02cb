using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using Hisaab.Common;
using CommonServiceLocator;
using Hisaab.Data.Entities;
using Hisaab.Data.Filters;
using Hisaab.Data.Interfaces;

namespace Hisaab.Data
{
	public class AccountRepository : IAccountRepository
	{
		#region members
		private readonly IDatabase _database;
		#endregion
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public AccountRepository() : this(ServiceLocator.Current.GetInstance<IDatabase>()) {
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="database">IDatabase to use as the rep dal</param>
		public AccountRepository(IDatabase database) {
			Contract.Requires<ArgumentNullException>(database != null, "database != null");

			_database = database;
		}
		#endregion
		#region API
		/// <summary>
		/// Returns a IQueryable of Account
		/// </summary>
		/// <param name="filter">The entity to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of Account</returns>
		public IQueryable<Account> Query(Account filter, int? pageNo, int? pageSize) {
			return AccountFilter.Filter(_database.Accounts, filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a IQueryable of Account
		/// </summary>
		/// <param name="filter">The expression to filter on</param>
		/// <param name="pageNo">Start row</param>
		/// <param name="pageSize">Number of rows</param>
		/// <returns>IQueryable of Account</returns>
		public IQueryable<Account> Filter(Expression<Func<Account, bool>> filter, int? pageNo, int? pageSize) {
			return _database.Accounts.Where(filter).Page(pageNo, pageSize);
		}
		
		/// <summary>
		/// Returns a single Account filtered by primary key
		/// </summary>
		/// <param name="id">PK to match</param>
		public Account FindById(int id) {
			return AccountFilter.Filter(_database.Accounts, new Account{ Id = id }).FirstOrDefault();
		}
		
		/// <summary>
		/// Adds a new Account
		/// </summary>
		/// <param name="entity">Account object to add</param>
		/// <returns>PK of inserted record</returns>
		public int Add(Account entity) {
			_database.Accounts.AddObject(entity);
			_database.SaveChanges();
			_database.Refresh(RefreshMode.StoreWins, entity);
			
			return entity.Id;
		}
		
		/// <summary>
		/// Updates an existing Account
		/// </summary>
		/// <param name="entity">Account object to update</param>
		public void Update(Account entity) {
			var dbEntity = AccountFilter.Filter(_database.Accounts, new Account{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				dbEntity.Name = entity.Name;
				dbEntity.AccountType = entity.AccountType;
				dbEntity.AccountNumber = entity.AccountNumber;
			}
			
			_database.SaveChanges();
		}
		
		/// <summary>
		/// Deletes an existing Account
		/// </summary>
		/// <param name="entity">Account object to delete</param>
		public void Delete(Account entity) {
			var dbEntity = AccountFilter.Filter(_database.Accounts, new Account{ Id = entity.Id }).FirstOrDefault();
			if (dbEntity != null) {
				_database.Accounts.DeleteObject(dbEntity);
			}
			
			_database.SaveChanges();
		}

		/// <summary>
		/// Gets Monthly Income/Expense summary
		/// <param name="accountId">Account Id</param>
		/// </summary>
		public IQueryable<AccountMonthlyTotal> GetMonthlyBalanceSummary(int accountId) {
			var totals = from t in _database.Transactions
			             where t.Account == accountId
			             group t by new {t.Date.Year, t.Date.Month}
			             into g
			             orderby g.Key.Year, g.Key.Month
			             select new AccountMonthlyTotal { Year = g.Key.Year, Month = g.Key.Month, MonthlyTotal = g.Sum(x => x.Amount)};
			
			return totals;
		}
		
		public IQueryable<KeyValue<Account, decimal>> GetAccountTotals(int userId){
			var totals = from a in _database.Accounts
						 join t in _database.Transactions on a.Id equals t.Account
						 orderby t.Account
						 group t by a into g
						 where g.Key.OwnerId == userId
					     select new KeyValue<Account, decimal> { Key = g.Key, Value = g.Sum(z => z.Amount) };
			
			return totals;
		}
		#endregion
	}
}
