/*
 * Gives read-only access to account types held in an IDatabase. Query and Filter narrow its
 * AccountTypes set by an example entity or a predicate, then page it, and return the result
 * unexecuted; FindById reuses the example filter with only the Id set.
 */
namespace Hisaab.Data
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using Filters;
    using Hisaab.Data.Entities;
    using Hisaab.Data.Interfaces;
    using CommonServiceLocator;

    public class AccountTypeRepository : IAccountTypeRepository
    {
        /// <summary>
        /// Resolves the database from ServiceLocator.Current, so a locator must be configured
        /// before this constructor runs.
        /// </summary>
        public AccountTypeRepository()
            : this(ServiceLocator.Current.GetInstance<IDatabase>())
        {
        }

        public AccountTypeRepository(IDatabase database)
        {
            Contract.Requires<ArgumentNullException>(database != null);
            _database = database;
        }

        private readonly IDatabase _database;

        #region IReadOnlyRepository<AccountType> Members

        public IQueryable<AccountType> Query(AccountType filter, int? pageNo, int? pageSize)
        {
            return _database.AccountTypes.Filter(filter).Page(pageNo, pageSize);
        }

        public IQueryable<AccountType> Filter(Expression<Func<AccountType, bool>> filter, int? pageNo, int? pageSize)
        {
            return _database.AccountTypes.Where(filter).Page(pageNo, pageSize);
        }

        public AccountType FindById(int id)
        {
            // Returns null when no account type has this id.
            return _database.AccountTypes.Filter(new AccountType { Id = id }).FirstOrDefault();
        }

        #endregion
    }
}
