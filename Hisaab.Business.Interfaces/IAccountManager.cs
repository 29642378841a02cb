/*
 * Declares account lookups by id or name and per-user balance queries, adding them to the generic
 * list, add, update and delete contract.
 */
using System.Collections.Generic;
using Hisaab.Business.Entities;
using Hisaab.Common;

namespace Hisaab.Business.Interfaces
{
    public interface IAccountManager : IManagerBase<Account>
    {
        Account GetById(int id);

        Account GetByName(string name);

        AccountSummary GetAccountSummary(int id, int userId);

        decimal GetAccountBalance(int id);

        IEnumerable<AccountMonthlyTotal> GetMonthlyBalanceSummary(int accountId, int userId);

        IEnumerable<KeyValue<Account, decimal>> GetAccountTotals(int userId);

        /// <summary>
        /// Pairs each account with its own sequence of monthly totals.
        /// </summary>
        IEnumerable<KeyValue<Account, IEnumerable<AccountMonthlyTotal>>> GetAllAccountBalance(int userId);
    }
}
