/*
 * Account repository with two composable queries: monthly balance totals for one account and
 * per-account amount totals for one user.
 */
using System.Linq;
using Hisaab.Common;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface IAccountRepository : IBaseRepository<Account>, IReadOnlyRepository<Account>
    {
        IQueryable<AccountMonthlyTotal> GetMonthlyBalanceSummary(int accountId);

        IQueryable<KeyValue<Account, decimal>> GetAccountTotals(int userId);
    }
}
