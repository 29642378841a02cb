/*
 * Serves account reads and writes, balances and monthly totals on top of an account repository and
 * a transaction repository. The lookup and change methods map business entities to data entities
 * with ObjectMapper, call the account repository, and map any results back into business types.
 * The balance and summary methods read an account's transactions by id and add their amounts in
 * memory. The monthly methods take per-month rows from the account repository and give each row a
 * running total. Both repositories are held in readonly fields that are set once at construction
 * and shared by every method.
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
using Account = Hisaab.Data.Entities.Account;

namespace Hisaab.Business
{
    public class AccountManager : IAccountManager
    {
        readonly IAccountRepository _accountRepository;
        readonly ITransactionRepository _transactionRepository;

        /// <summary>
        /// Resolves both repositories from the global service locator, so a locator provider must
        /// be configured before this constructor runs.
        /// </summary>
        public AccountManager()
            : this(ServiceLocator.Current.GetInstance<IAccountRepository>(), ServiceLocator.Current.GetInstance<ITransactionRepository>())
        {
        }

        public AccountManager(IAccountRepository accountRepository, ITransactionRepository transactionRepository)
        {
            // Both repositories are required because the later methods dereference them with no
            // further check.
            Contract.Requires<ArgumentNullException>(accountRepository != null, "accountRepository != null");
            Contract.Requires<ArgumentNullException>(transactionRepository != null, "transactionRepository != null");

            _accountRepository = accountRepository;
            _transactionRepository = transactionRepository;
        }

        public IEnumerable<Entities.Account> List(Entities.Account filter, int? pageNo, int? pageSize)
        {
            // ToList runs the paged query once, but the Select after it is deferred, so each
            // enumeration of the result maps the stored rows again into new business objects.
            var data = _accountRepository.Query(ObjectMapper.Map<Entities.Account, Account>(filter), pageNo, pageSize).ToList();
            return data.Select(x => ObjectMapper.Map<Account, Entities.Account>(x));
        }

        public int Add(Entities.Account entity)
        {
            return _accountRepository.Add(ObjectMapper.Map<Entities.Account, Account>(entity));
        }

        public void Update(Entities.Account entity)
        {
            _accountRepository.Update(ObjectMapper.Map<Entities.Account, Account>(entity));
        }

        public void Delete(Entities.Account entity)
        {
            _accountRepository.Delete(ObjectMapper.Map<Entities.Account, Account>(entity));
        }

        public Entities.Account GetById(int id)
        {
            return ObjectMapper.Map<Account, Entities.Account>(_accountRepository.FindById(id));
        }

        public Entities.Account GetByName(string name)
        {
            // Only Name is set on the filter entity, and only the first returned row is mapped; an
            // empty result hands null to the mapper.
            return ObjectMapper.Map<Account, Entities.Account>(_accountRepository.Query(new Account { Name = name }).FirstOrDefault());
        }

        public Entities.AccountSummary GetAccountSummary(int id, int userId)
        {
            // Counts the account's transactions with its own query, separate from the one that
            // feeds the chart below.
            var totalTransactions = _transactionRepository.Query(new Data.Entities.Transaction() { Account = id }).Count();

            // Rows are sorted by date and materialised before grouping, and GroupBy keeps keys in
            // the order they first appear, so months come out in date order, with month names from
            // the current culture. For example, January amounts of 10 and -4 and a February amount
            // of 5 give the January key with 6, then the February key with 5.
            var transactionsByMonth = _transactionRepository.Query(new Data.Entities.Transaction() { Account = id }).OrderBy(x => x.Date).ToList().GroupBy(x => x.Date.ToString("MMMM yyyy"));

            // EndingBalance comes from a third query, made through GetAccountBalance.
            return new AccountSummary
            {
                TransactionCount = totalTransactions,
                EndingBalance = GetAccountBalance(id),

                ChartData = transactionsByMonth.Select(data => new KeyValuePair<string, decimal>(data.Key, data.Sum(x => x.Amount))).ToArray()
            };
        }

        /// <summary>
        /// Adds up every stored amount for the account in memory. Withdrawals are stored as
        /// negative, so this is deposits minus withdrawals.
        /// </summary>
        public decimal GetAccountBalance(int id)
        {
            // Every transaction of the account is loaded before summing, so the work grows with
            // the transaction count; an account with no transactions gives 0.
            var transactions = _transactionRepository.Query(new Data.Entities.Transaction() { Account = id }).ToList();
            return transactions.Sum(x => x.Amount);
        }

        /// <summary>
        /// The running total is worked out once, so every enumeration gives the same values. For
        /// months of 10 and 5, each pass gives 10, 15.
        /// </summary>
        public IEnumerable<AccountMonthlyTotal> GetMonthlyBalanceSummary(int accountId, int userId)
        {
            // The order of the rows returned by the repository decides the order in which the
            // running total builds.
            var monthlyTotalData = _accountRepository.GetMonthlyBalanceSummary(accountId).ToList();

            decimal cumulativeTotal = 0;
            return monthlyTotalData.Select(x =>
            {
                var data = ObjectMapper.Map<Data.Entities.AccountMonthlyTotal, AccountMonthlyTotal>(x);
                // The compound assignment adds this month's total and yields the new sum, so each
                // row holds the total up to and including its own month.
                data.CumulativeTotal = cumulativeTotal += data.MonthlyTotal;
                return data;
            }).ToList();
        }

        public IEnumerable<KeyValue<Entities.Account, decimal>> GetAccountTotals(int userId)
        {
            var accountTotal = _accountRepository.GetAccountTotals(userId);

            // Rows are materialised once, but the mapping Select is deferred and builds fresh
            // Account objects on every enumeration, while Value passes through unchanged.
            return accountTotal.ToList().Select(x => new KeyValue<Entities.Account, decimal>
            {
                Key = ObjectMapper.Map<Account, Entities.Account>(x.Key),
                Value = x.Value
            });
        }

        /// <summary>
        /// A fresh cumulative total is started for each account and worked out once, as in
        /// GetMonthlyBalanceSummary.
        /// </summary>
        public IEnumerable<KeyValue<Entities.Account, IEnumerable<AccountMonthlyTotal>>> GetAllAccountBalance(int userId)
        {
            var data = new List<KeyValue<Entities.Account, IEnumerable<AccountMonthlyTotal>>>();

            // Accounts are filtered by owner only; the list is materialised, and the mapping
            // Select runs during the foreach below.
            var accounts = _accountRepository.Query(new Account()
            {
                OwnerId = userId
            }).ToList().Select(x => ObjectMapper.Map<Account, Entities.Account>(x));

            foreach (var account in accounts)
            {
                // Makes one repository call per account, so an owner with n accounts causes n + 1
                // queries in total.
                var monthlyTotalData = _accountRepository.GetMonthlyBalanceSummary(account.AccountId).ToList();

                // Declared inside the loop so that each account's running total starts again from
                // zero.
                decimal cumulativeTotal = 0;

                var monthlyTotals = monthlyTotalData.Select(x =>
                {
                    var monthlyTotal = ObjectMapper.Map<Data.Entities.AccountMonthlyTotal, AccountMonthlyTotal>(x);
                    monthlyTotal.CumulativeTotal = cumulativeTotal += monthlyTotal.MonthlyTotal;
                    return monthlyTotal;
                }).ToList();

                data.Add(new KeyValue<Entities.Account, IEnumerable<AccountMonthlyTotal>>
                {
                    Key = account,
                    Value = monthlyTotals
                });
            }

            return data;
        }
    }
}
