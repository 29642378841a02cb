/*
 * Builds the dashboard summary for the current month from transaction records read through the
 * repository. It totals the month's spending and income, leaves out any transaction whose related
 * transaction id is above zero, and totals every stored amount as overall worth. It then compares
 * this month with the same stretch of last month to get percentage changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Common;
using Hisaab.Data.Entities;
using Hisaab.Data.Interfaces;
using Transaction = Hisaab.Data.Entities.Transaction;
using System.Diagnostics.Contracts;

namespace Hisaab.Business
{
    /// <summary>
    /// Manager class for Reports.
    /// </summary>
    public class ReportsManager : IReportsManager
    {
        #region Variables

        private readonly ITransactionRepository _transactionRepository;

        #endregion

        #region Ctors

        /// <summary>
        /// Takes the repository directly, since this class has no parameterless constructor that
        /// resolves one from the service locator.
        /// </summary>
        public ReportsManager(ITransactionRepository transactionRepository)
        {
            // Preconditions
            Contract.Requires<ArgumentNullException>(transactionRepository != null, "transactionRepository != null");

            _transactionRepository = transactionRepository;
        } 
        #endregion

        #region IReportsManager Impl

        public SummaryReport GetGlobalSummary()
        {
            var summary = new SummaryReport();

            // Get current month's transactions
            DateTime firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The window ends at today, so a summary made mid-month covers only the days so far.
            DateTime endOfMonth = DateTime.Today;

            IEnumerable<Transaction> transactions = _transactionRepository.QueryBetweenDates(
                new Transaction(),
                firstOfMonth, endOfMonth, SortByType.Amount, OrderByType.Ascending, null);

            // A transaction with a related id above zero is left out of both totals, because it
            // has a paired transaction. Negative amounts sum to a negative number, and Math.Abs
            // turns it into a positive spending figure; for example, amounts of -30 and -20 give
            // 50.
            summary.Expanse = Math.Abs(transactions.Where(x => x.Amount < 0 && !(x.RelatedTransactionId > 0)).Sum(x => x.Amount));
            summary.Income = transactions.Where(x => x.Amount >= 0 && !(x.RelatedTransactionId > 0)).Sum(x => x.Amount);
            // Can be negative when spending exceeds income, for example 40 income and 50 spending
            // gives -10.
            summary.ExpectedSaving = summary.Income - summary.Expanse;
            // Uses no date window and no paging, and counts related transactions too, so the worth
            // is the sum of every amount the empty filter returns.
            var allTransactions = _transactionRepository.Query(new Transaction(), null, null).ToList();
            summary.TotalWorth = allTransactions.Sum(x => x.Amount);

            DateTime firstOfLastMonth = firstOfMonth.AddMonths(-1);
            // Ends last month's window on the same day number, so both months cover the same
            // number of days so far. For example, on 15 March the window is 1 to 15 February.
            // AddMonths clamps a missing day, so 31 March gives the last day of February.
            DateTime sameDayLastMonth = DateTime.Today.AddMonths(-1);

            var lastMonthTransactions = _transactionRepository.QueryBetweenDates(
                new Transaction(),
                firstOfLastMonth, sameDayLastMonth, SortByType.Amount, OrderByType.Ascending, null);

            var previousMonthsExpanse = Math.Abs(lastMonthTransactions.Where(x => x.Amount < 0 && !(x.RelatedTransactionId > 0)).Sum(x => x.Amount));
            var previousMonthsIncome = lastMonthTransactions.Where(x => x.Amount >= 0 && !(x.RelatedTransactionId > 0)).Sum(x => x.Amount);

            // A previous total of zero gives 0 rather than dividing by zero. Otherwise, for
            // example, 200 last month and 250 now gives (250 - 200) / 200 * 100 = 25.
            summary.PercentExpanseChange = previousMonthsExpanse == 0 ? 0 : ((summary.Expanse - previousMonthsExpanse) / previousMonthsExpanse) * 100;
            summary.PercentIncomeChange = previousMonthsIncome == 0 ? 0 : ((summary.Income - previousMonthsIncome) / previousMonthsIncome) * 100;


            return summary;
        }

        #endregion

    }
}
