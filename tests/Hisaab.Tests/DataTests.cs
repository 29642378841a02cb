/*
 * Runs the data manager against a store held in memory: a backup of one user's data is written and
 * restored, and bank statement files are read into transactions. xUnit builds a new DataTests for
 * each test, so every test gets its own database object from Store.Create. The constructor builds
 * every manager over repositories that share that database, so a row written through one manager
 * is seen by the others.
 */
using System;
using System.IO;
using System.Linq;
using Hisaab.Business;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Client.Common;
using Hisaab.Common.Wrappers;
using Hisaab.Data;
using Hisaab.Data.InMemory;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        /// <summary>
        /// Every repository in the constructor is built over this single database object.
        /// </summary>
        private readonly InMemoryDatabase _db = Store.Create();
        private readonly IAccountManager _accounts;
        private readonly ITransactionManager _transactions;
        private readonly ITagManager _tags;
        private readonly IDataManager _data;

        public DataTests()
        {
            _accounts = new AccountManager(new AccountRepository(_db), new TransactionRepository(_db));
            _transactions = new TransactionManager(new TransactionRepository(_db), new TagRepository(_db));
            _tags = new TagManager(new TagRepository(_db));
            _data = new DataManager(_accounts, _transactions, _tags, new FileWrapper());
            Store.Serve(new AccountRepository(_db));
        }

        /// <summary>
        /// Test statement files are read from the Data folder beside the test assembly, not from
        /// the working directory.
        /// </summary>
        private static string File(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        [Fact]
        public void ARestoredBackupGivesBackAccountsTagsAmountsAndTransfers()
        {
            // Only the id that Add returned is kept, because a transaction's Tags are given as
            // tags carrying just that id.
            var food = new Tag { TagId = _tags.Add(new Tag { Name = "Food", UserId = 1 }) };
            var current = _accounts.Add(new Account { Name = "Current", AccountNumber = "12345678", UserId = 1 });
            var savings = _accounts.Add(new Account { Name = "Savings", AccountNumber = "87654321", UserId = 1 });
            // An account of user 2, used at the end to check that restoring user 1's backup leaves
            // other users' rows alone.
            _accounts.Add(new Account { Name = "Not mine", UserId = 2 });
            _transactions.Add(new Transaction { Title = "Lunch", Amount = 12, TransactionType = TransactionTypes.Expanse, Account = current, Date = new DateTime(2026, 3, 2), Tags = new[] { food } });
            // A transfer of 100 from Current to Savings; after the restore it comes back as two
            // rows titled "Save".
            _transactions.Add(new Transaction { Title = "Save", Amount = 100, TransactionType = TransactionTypes.Expanse, Account = current, Date = new DateTime(2026, 3, 3), IsTransferTransaction = true, LinkedTransactionAccount = savings, LinkedTransactionDate = new DateTime(2026, 3, 3) });
            var file = Path.GetTempFileName();

            _data.ExportData(file, 1, "pw");
            _tags.Add(new Tag { Name = "Added after the backup", UserId = 1 });
            // A wrong password must make the import fail.
            Assert.ThrowsAny<Exception>(() => _data.ImportData(file, 1, "other"));
            var untagged = ((DataManager)_data).ExportToBackupData(1);
            // The backup is rebuilt with an empty tag list while Lunch still names Food, and
            // written with the right password, so its import must fail for a reason other than the
            // password.
            untagged.Tags.Clear();
            var broken = Path.GetTempFileName();
            ((DataManager)_data).WriteExportFile(broken, untagged, "pw");
            Assert.ThrowsAny<Exception>(() => _data.ImportData(broken, 1, "pw"));
            // Both failed imports must leave user 1's data as it was: the old Current account and
            // the late tag are still there.
            Assert.Contains(current, _accounts.List(new Account { UserId = 1 }).Select(a => a.AccountId));
            Assert.Contains("Added after the backup", _tags.List(new Tag { UserId = 1 }).Select(t => t.Name));
            _data.ImportData(file, 1, "pw");

            var accounts = _accounts.List(new Account { UserId = 1 }).ToList();
            Assert.Equal(new[] { "Current:12345678", "Savings:87654321" }, accounts.Select(a => a.Name + ":" + a.AccountNumber));
            // Restored accounts get new ids, so the old id of Current is gone.
            Assert.DoesNotContain(current, accounts.Select(a => a.AccountId));
            Assert.Equal(new[] { "Food" }, _tags.List(new Tag { UserId = 1 }).Select(t => t.Name));
            Assert.Equal("Not mine", _accounts.List(new Account { UserId = 2 }).Single().Name);
            var rows = _transactions.List().ToDictionary(t => t.TransactionId);
            var lunch = rows.Values.Single(t => t.Title == "Lunch");
            Assert.Equal(new object[] { 12m, TransactionTypes.Expanse, accounts[0].AccountId }, new object[] { lunch.Amount, lunch.TransactionType, lunch.Account });
            Assert.Equal(new[] { "Food" }, _transactions.GetTransactionDetails(lunch.TransactionId).Tags.Select(t => t.Name));
            var sides = rows.Values.Where(t => t.Title == "Save").ToList();
            // The two sides of the transfer point at each other: side 0 names side 1, and side 1
            // names side 0.
            Assert.Equal(new[] { sides[1].TransactionId, sides[0].TransactionId }, sides.Select(t => t.RelatedTransactionId.Value));
            // User 1's balances must total −12: the transfer moves 100 out of one account and into
            // the other, so it cancels, and only the 12 Lunch expense is left.
            Assert.Equal(0m, accounts.Sum(a => _accounts.GetAccountBalance(a.AccountId)) + 12);
        }

        [Fact]
        public void ABackupNeedsAFileName()
        {
            // A file name of only whitespace counts as missing and is reported against the
            // parameter exportFileName.
            Assert.Equal("exportFileName", Assert.Throws<ArgumentNullException>(() => _data.ExportData(" ", 1, "pw")).ParamName);
        }

        [Fact]
        public void NatwestRowsBecomeTransactionsOnTheAccountOfTheirNumber()
        {
            var id = _accounts.Add(new Account { Name = "Current", AccountNumber = "12345678", UserId = 1 });

            var rows = _data.ImportBankData(File("natwest.csv"), Banks.Natwest).ToList();

            Assert.Equal(new[] { "COUNCIL TAX", "REFUND", "UNKNOWN SHOP" }, rows.Select(t => t.Title));
            Assert.Equal(new[] { new DateTime(2026, 3, 2), new DateTime(2026, 3, 5), new DateTime(2026, 3, 6) }, rows.Select(t => t.Date));
            Assert.Equal(new[] { 25m, 12.5m, 8m }, rows.Select(t => t.Amount));
            Assert.Equal("Expanse Income Expanse", string.Join(" ", rows.Select(t => t.TransactionType)));
            // Rows whose account number matches the account added above get its id; the third row
            // matches none and gets 0.
            Assert.Equal(new[] { id, id, 0 }, rows.Select(t => t.Account));
        }

        [Fact]
        public void BarclaysRowsBecomeTransactionsOnTheAccountOfTheirNumber()
        {
            var id = _accounts.Add(new Account { Name = "Current", AccountNumber = "13152170", UserId = 1 });

            var rows = _data.ImportBankData(File("barclays.csv"), Banks.Barclays).ToList();

            Assert.Equal(new[] { "GROCER", "SALARY", "ELSEWHERE" }, rows.Select(t => t.Title));
            Assert.Equal(new[] { new DateTime(2026, 3, 3), new DateTime(2026, 3, 4), new DateTime(2026, 3, 4) }, rows.Select(t => t.Date));
            Assert.Equal(new[] { 40m, 1500m, 9.99m }, rows.Select(t => t.Amount));
            Assert.Equal("Expanse Income Expanse", string.Join(" ", rows.Select(t => t.TransactionType)));
            Assert.Equal(new[] { id, id, 0 }, rows.Select(t => t.Account));
        }

        [Fact]
        public void HsbcRowsTakeTheirTypeFromTheSignAndADescriptionThatHeldACommaIsJoined()
        {
            var rows = _data.ImportBankData(File("hsbc.csv"), Banks.Hsbc).ToList();

            Assert.Equal(new[] { "TESCO LONDON", "INTEREST" }, rows.Select(t => t.Title));
            Assert.Equal(new[] { new DateTime(2026, 3, 2), new DateTime(2026, 3, 9) }, rows.Select(t => t.Date));
            Assert.Equal(new[] { 12.5m, 3.1m }, rows.Select(t => t.Amount));
            // Amounts come out positive, and the sign in the file decides between Expanse and
            // Income.
            Assert.Equal("Expanse Income", string.Join(" ", rows.Select(t => t.TransactionType)));
        }

        [Fact]
        public void LloydsAndRbsStatementsAreNotSupported()
        {
            // Both banks get the same HSBC file, so the two different exceptions come from the
            // Banks value alone.
            Assert.Throws<NotSupportedException>(() => _data.ImportBankData(File("hsbc.csv"), Banks.Lloyds));
            Assert.Throws<NotImplementedException>(() => _data.ImportBankData(File("hsbc.csv"), Banks.Rbs));
        }
    }
}
