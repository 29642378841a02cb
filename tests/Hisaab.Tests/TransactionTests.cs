/*
 * Drives the transaction manager over an in-memory store created fresh for each test instance,
 * with the Food and Rent tags added in the constructor. Add records a transaction, and Titles
 * reads back the titles a filtered list returns, in order. Filter builds a March window whose
 * sort, order and income/expense switches each test varies. The tests cover signed storage, tag
 * links, transfers, relating rows, date-range and tag filtering, sorting, and the month-on-month
 * report that ReportsManager computes from the same rows.
 */
using System;
using System.Linq;
using Hisaab;
using Hisaab.Business;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Data;
using Hisaab.Data.InMemory;
using Xunit;

namespace Tests
{
    public class TransactionTests
    {
        private readonly InMemoryDatabase _db = Store.Create();
        private readonly ITransactionManager _transactions;
        private readonly Tag _food;
        private readonly Tag _rent;

        public TransactionTests()
        {
            _transactions = new TransactionManager(new TransactionRepository(_db), new TagRepository(_db));
            ITagManager tags = new TagManager(new TagRepository(_db));
            // Only TagId is kept, so transactions reference tags by id; the names asserted later
            // come back from the store.
            _food = new Tag { TagId = tags.Add(new Tag { Name = "Food", UserId = 1 }) };
            _rent = new Tag { TagId = tags.Add(new Tag { Name = "Rent", UserId = 1 }) };
        }

        /// <summary>
        /// Amount is passed positive; the type decides the sign that is stored.
        /// </summary>
        private int Add(string title, decimal amount, TransactionTypes type, DateTime date, int account = 1, params Tag[] tags)
        {
            return _transactions.Add(new Transaction { Title = title, Amount = amount, TransactionType = type, Date = date, Account = account, Tags = tags });
        }

        private string[] Titles(TransactionFilter filter, int? account = null)
        {
            return _transactions.FilteredList(filter, account).Select(t => t.Title).ToArray();
        }

        /// <summary>
        /// The window spans the whole of March; by default both kinds are included, sorted by date
        /// ascending.
        /// </summary>
        private static TransactionFilter Filter(SortByType sortBy = SortByType.Date, OrderByType orderBy = OrderByType.Ascending, bool expenses = true, bool income = true)
        {
            return new TransactionFilter { StartDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 3, 31), SortBy = sortBy, OrderBy = orderBy, IncludeExpanse = expenses, IncludeIncome = income };
        }

        [Fact]
        public void ATransactionIsRecordedWithItsSignAndTagsEditedAndDeleted()
        {
            var lunch = Add("Lunch", 12.5m, TransactionTypes.Expanse, new DateTime(2026, 3, 4), 1, _food);
            var salary = Add("Salary", 2000, TransactionTypes.Income, new DateTime(2026, 3, 28), 1);

            // Amounts are stored signed: the expense as −12.5 and the income as 2000.
            Assert.Equal(new[] { -12.5m, 2000m }, _db.Transactions.Select(t => t.Amount));
            Assert.Equal(new[] { "Food" }, _transactions.GetTransactionDetails(lunch).Tags.Select(t => t.Name));

            // The update moves the row to account 2 and swaps Food for Rent; GetTransactionDetails
            // then returns the amount unsigned together with its type.
            _transactions.Update(new Transaction { TransactionId = lunch, Title = "Dinner", Amount = 30, TransactionType = TransactionTypes.Expanse, Date = new DateTime(2026, 3, 5), Account = 2, Tags = new[] { _rent } });
            var dinner = _transactions.GetTransactionDetails(lunch);
            Assert.Equal(new object[] { "Dinner", 30m, TransactionTypes.Expanse, new DateTime(2026, 3, 5), 2 }, new object[] { dinner.Title, dinner.Amount, dinner.TransactionType, dinner.Date, dinner.Account });
            Assert.Equal(new[] { "Rent" }, dinner.Tags.Select(t => t.Name));
            Assert.Equal(TransactionTypes.Income, _transactions.GetById(salary).TransactionType);

            _transactions.Delete(new Transaction { TransactionId = salary });
            Assert.Null(_transactions.GetById(salary));
            Assert.Equal(new[] { "Dinner" }, _transactions.List().Select(t => t.Title));
        }

        [Fact]
        public void ATransferIsTwoRowsWithOppositeSignsLinkedBothWays()
        {
            // A single Add with IsTransferTransaction set writes two rows: the expense on account
            // 1, and its counterpart on LinkedTransactionAccount dated LinkedTransactionDate.
            var id = _transactions.Add(new Transaction { Title = "To savings", Amount = 100, TransactionType = TransactionTypes.Expanse, Account = 1, Date = new DateTime(2026, 3, 2), IsTransferTransaction = true, LinkedTransactionAccount = 2, LinkedTransactionDate = new DateTime(2026, 3, 3) });

            var from = _db.Transactions.Single(t => t.Id == id);
            var to = _db.Transactions.Single(t => t.Id != id);
            // The signs are opposite, −100 leaving account 1 and +100 arriving on account 2, and
            // each row's RelatedTransactionId points at the other.
            Assert.Equal(new object[] { 1, -100m, to.Id }, new object[] { from.Account, from.Amount, from.RelatedTransactionId });
            Assert.Equal(new object[] { 2, 100m, id, new DateTime(2026, 3, 3) }, new object[] { to.Account, to.Amount, to.RelatedTransactionId, to.Date });
            Assert.True(_transactions.GetById(to.Id).IsTransferTransaction);
        }

        [Fact]
        public void RelatingTwoRowsLinksEachToTheOtherAndKeepsTheirTags()
        {
            var first = Add("Out", 50, TransactionTypes.Expanse, new DateTime(2026, 3, 2), 1, _food);
            var second = Add("In", 50, TransactionTypes.Income, new DateTime(2026, 3, 2), 2, _food, _rent);

            // Relating sets each row's RelatedTransactionId to the other's id and leaves both
            // rows' tags as they were.
            _transactions.RelateTransactions(first, second);

            Assert.Equal(second, _transactions.GetById(first).RelatedTransactionId);
            Assert.Equal(first, _transactions.GetById(second).RelatedTransactionId);
            Assert.Equal(new[] { "Food" }, _transactions.GetTransactionDetails(first).Tags.Select(t => t.Name));
            // Names are sorted first because the order of a row's tags is not checked.
            Assert.Equal(new[] { "Food", "Rent" }, _transactions.GetTransactionDetails(second).Tags.Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void FilteredListsKeepTheDatesAccountTagAndKindsAsked()
        {
            // A row just before the window, one just after, one on another account and one at
            // 20:00 on the last day each test a bound.
            Add("Before", 1, TransactionTypes.Expanse, new DateTime(2026, 2, 28, 23, 0, 0), 1, _food);
            Add("First day", 2, TransactionTypes.Expanse, new DateTime(2026, 3, 1), 1, _food);
            Add("Other account", 3, TransactionTypes.Income, new DateTime(2026, 3, 10), 2, _rent);
            Add("Last day evening", 4, TransactionTypes.Income, new DateTime(2026, 3, 31, 20, 0, 0), 1, _food);
            Add("After", 5, TransactionTypes.Expanse, new DateTime(2026, 4, 1), 1, _food);

            // The 20:00 row on the last day is kept, so the end date covers that whole day, while
            // 23:00 on the day before the start is dropped.
            Assert.Equal(new[] { "First day", "Other account", "Last day evening" }, Titles(Filter()));
            Assert.Equal(new[] { "First day", "Last day evening" }, Titles(Filter(), 1));
            // Turning income off for account 1 leaves only its expense.
            Assert.Equal(new[] { "First day" }, Titles(Filter(income: false), 1));
            Assert.Equal(new[] { "Other account", "Last day evening" }, Titles(Filter(expenses: false)));
            // With both kinds switched off, nothing is returned.
            Assert.Empty(Titles(Filter(expenses: false, income: false)));
            Assert.Equal(new[] { "First day", "Last day evening" }, _transactions.FilteredListByTag(Filter(), _food.TagId).Select(t => t.Title));
            Assert.Equal(new[] { "Other account" }, _transactions.FilteredListByTag(Filter(), _rent.TagId).Select(t => t.Title));
            // A tag id of 0 applies no tag filter and returns every row in the window.
            Assert.Equal(new[] { "First day", "Other account", "Last day evening" }, _transactions.FilteredListByTag(Filter(), 0).Select(t => t.Title));
            // From DateTime.MinValue to midnight at the start of April all five rows are returned,
            // so a row exactly at the end date counts.
            Assert.Equal(5, _transactions.FilteredList(new TransactionFilter { StartDate = DateTime.MinValue, EndDate = new DateTime(2026, 4, 1), IncludeExpanse = true, IncludeIncome = true }, null).Count());
        }

        [Fact]
        public void FilteredListsSortByDateAmountOrTypeEitherWay()
        {
            Add("Rent", 700, TransactionTypes.Expanse, new DateTime(2026, 3, 1));
            Add("Pay", 2000, TransactionTypes.Income, new DateTime(2026, 3, 25));
            Add("Coffee", 3, TransactionTypes.Expanse, new DateTime(2026, 3, 12));

            Assert.Equal(new[] { "Rent", "Coffee", "Pay" }, Titles(Filter()));
            Assert.Equal(new[] { "Pay", "Coffee", "Rent" }, Titles(Filter(orderBy: OrderByType.Descending)));
            // Sorting by amount uses its size: signed values −700, 2000 and −3 would put Rent
            // first, but Coffee's 3 comes before Rent's 700.
            Assert.Equal(new[] { "Coffee", "Rent", "Pay" }, Titles(Filter(SortByType.Amount)));
            Assert.Equal(new[] { "Pay", "Rent", "Coffee" }, Titles(Filter(SortByType.Amount, OrderByType.Descending)));
            // Sorting by type puts the one income after the expenses ascending, and first
            // descending.
            Assert.Equal("Pay", Titles(Filter(SortByType.Type)).Last());
            Assert.Equal("Pay", Titles(Filter(SortByType.Type, OrderByType.Descending)).First());
        }

        [Fact]
        public void TheMonthlySummaryComparesThisMonthWithLastLeavingTransfersOut()
        {
            // The months come from today's date because the report compares the current calendar
            // month with the one before it.
            var thisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var lastMonth = thisMonth.AddMonths(-1);
            Add("Pay", 2000, TransactionTypes.Income, thisMonth);
            Add("Rent", 600, TransactionTypes.Expanse, thisMonth);
            Add("Pay", 1600, TransactionTypes.Income, lastMonth);
            Add("Rent", 400, TransactionTypes.Expanse, lastMonth);
            // The 300 transfer writes two linked rows, which the report leaves out of both income
            // and expense.
            _transactions.Add(new Transaction { Title = "Move", Amount = 300, TransactionType = TransactionTypes.Expanse, Account = 1, Date = thisMonth, IsTransferTransaction = true, LinkedTransactionAccount = 2, LinkedTransactionDate = thisMonth });
            // A raw row with a negative amount and no related id counts as an expense, bringing
            // this month's spending to 600 + 100 = 700.
            _db.Transactions.AddObject(new Hisaab.Data.Entities.Transaction { Title = "Fuel", Amount = -100, Account = 1, Date = thisMonth, RelatedTransactionId = null });
            _db.SaveChanges();

            var summary = new ReportsManager(new TransactionRepository(_db)).GetGlobalSummary();

            Assert.Equal(2000m, summary.Income);
            Assert.Equal(700m, summary.Expanse);
            // Expected saving is income less expense: 2000 − 700 = 1300.
            Assert.Equal(1300m, summary.ExpectedSaving);
            // Total worth sums every row: 2000 − 600 + 1600 − 400 − 300 + 300 − 100 = 2500.
            Assert.Equal(2500m, summary.TotalWorth);
            // Income rose from 1600 to 2000, (2000 − 1600) / 1600 = 25%; expenses rose from 400 to
            // 700, (700 − 400) / 400 = 75%.
            Assert.Equal(25m, summary.PercentIncomeChange);
            Assert.Equal(75m, summary.PercentExpanseChange);
        }
    }
}
