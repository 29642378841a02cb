/*
 * Exercises each business manager against a fresh in-memory store, so tests share no rows and the
 * ids they assert start from one. Every manager is built over repositories that wrap the same _db.
 * One manager's writes can therefore be read back through another, as the balance and vehicle-cost
 * tests do. Spend is the shortcut that records a titled, untagged transaction through the
 * transaction manager. Most tests add, update and delete through one manager, then assert on
 * lists, lookups and computed totals, whose numbers are traced below.
 */
using System;
using System.Linq;
using Hisaab.Business;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Data;
using Hisaab.Data.InMemory;
using Xunit;
using Data = Hisaab.Data.Entities;

namespace Tests
{
    public class ManagerTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test starts with an empty
        /// store; the ids asserted below, such as 1 for the seeded user and 3 for the third tag,
        /// depend on that.
        /// </summary>
        private readonly InMemoryDatabase _db = Store.Create();

        /// <summary>
        /// A new manager is built on every call, but because its repositories wrap the shared _db,
        /// separate instances see the same rows.
        /// </summary>
        private IAccountManager Accounts()
        {
            return new AccountManager(new AccountRepository(_db), new TransactionRepository(_db));
        }

        private ITransactionManager Transactions()
        {
            return new TransactionManager(new TransactionRepository(_db), new TagRepository(_db));
        }

        /// <summary>
        /// The type defaults to an expense, so callers pass Income only for deposits; the empty tag
        /// array keeps the transaction untagged.
        /// </summary>
        private void Spend(int account, decimal amount, DateTime date, TransactionTypes type = TransactionTypes.Expanse)
        {
            Transactions().Add(new Transaction { Account = account, Amount = amount, Date = date, TransactionType = type, Title = "t", Tags = new Tag[0] });
        }

        [Fact]
        public void AccountsAreAddedListedUpdatedFoundAndDeleted()
        {
            var accounts = Accounts();
            var current = accounts.Add(new Account { Name = "Current", AccountType = 1, AccountNumber = "111", UserId = 1 });
            var card = accounts.Add(new Account { Name = "Card", AccountType = 2, UserId = 1 });
            accounts.Add(new Account { Name = "Other", AccountType = 1, UserId = 2 });

            // The update is matched by AccountId; the assertions below expect both the new name
            // and the new account number to be read back.
            accounts.Update(new Account { AccountId = card, Name = "Visa", AccountType = 2, AccountNumber = "222", UserId = 1 });

            Assert.Equal(3, accounts.List().Count());
            // A template with only UserId set keeps user 1's two accounts in insertion order and
            // leaves out user 2's.
            Assert.Equal(new[] { "Current", "Visa" }, accounts.List(new Account { UserId = 1 }).Select(a => a.Name));
            Assert.Equal("222", accounts.GetById(card).AccountNumber);
            Assert.Equal(current, accounts.GetByName("Current").AccountId);
            // Delete needs only the id; afterwards both lookups return null rather than throwing.
            accounts.Delete(new Account { AccountId = current });
            Assert.Null(accounts.GetById(current));
            Assert.Null(accounts.GetByName("Current"));
        }

        [Fact]
        public void BalanceAndSummaryAddUpAnAccountsTransactionsByMonth()
        {
            var accounts = Accounts();
            var id = accounts.Add(new Account { Name = "Current", UserId = 1 });
            var other = accounts.Add(new Account { Name = "Savings", UserId = 1 });
            // Income 500 minus expenses 40 and 60 gives the balance of 400; the 999 income on
            // Savings belongs to another account and must not count.
            Spend(id, 500, new DateTime(2026, 2, 1), TransactionTypes.Income);
            Spend(id, 40, new DateTime(2026, 1, 20));
            Spend(id, 60, new DateTime(2026, 2, 3));
            Spend(other, 999, new DateTime(2026, 2, 3), TransactionTypes.Income);

            var summary = accounts.GetAccountSummary(id, 1);

            Assert.Equal(400m, accounts.GetAccountBalance(id));
            Assert.Equal(3, summary.TransactionCount);
            Assert.Equal(400m, summary.EndingBalance);
            // Chart points run per month in date order: January holds only the −40 expense, and
            // February the 500 income less 60, giving 440; labels are month-and-year strings in
            // the current culture.
            Assert.Equal(new[] { -40m, 440m }, summary.ChartData.Select(p => p.Value));
            Assert.Equal(new DateTime(2026, 1, 1).ToString("MMMM yyyy"), summary.ChartData[0].Key);
        }

        [Fact]
        public void MonthlyTotalsCarryARunningTotalPerAccountOfTheUser()
        {
            var accounts = Accounts();
            var id = accounts.Add(new Account { Name = "Current", UserId = 1 });
            var savings = accounts.Add(new Account { Name = "Savings", UserId = 1 });
            accounts.Add(new Account { Name = "Someone else's", UserId = 2 });
            Spend(id, 100, new DateTime(2026, 3, 2), TransactionTypes.Income);
            Spend(id, 30, new DateTime(2026, 1, 5));
            Spend(id, 20, new DateTime(2026, 3, 9));
            Spend(savings, 70, new DateTime(2026, 2, 1), TransactionTypes.Income);

            // Only months with transactions appear: January's −30, nothing for February, then
            // March's 100 − 20 = 80; the running total goes −30, then −30 + 80 = 50.
            var months = accounts.GetMonthlyBalanceSummary(id, 1);
            // Balances are grouped per account of user 1 only, so user 2's account is absent from
            // the keys.
            var all = accounts.GetAllAccountBalance(1).ToList();
            var totals = accounts.GetAccountTotals(1).ToList();

            Assert.Equal(new[] { new DateTime(2026, 1, 1), new DateTime(2026, 3, 1) }, months.Select(m => m.Month));
            Assert.Equal(new[] { -30m, 80m }, months.Select(m => m.MonthlyTotal));
            Assert.Equal(new[] { -30m, 50m }, months.Select(m => m.CumulativeTotal));
            Assert.Equal(new[] { "Current", "Savings" }, all.Select(a => a.Key.Name));
            Assert.Equal(new[] { -30m, 50m }, all[0].Value.Select(m => m.CumulativeTotal));
            // A second pass over the same sequence gives the same running totals.
            Assert.Equal(new[] { -30m, 50m }, all[0].Value.Select(m => m.CumulativeTotal));
            // Savings has a single February income, so its only running total is 70.
            Assert.Equal(new[] { 70m }, all[1].Value.Select(m => m.CumulativeTotal));
            // Each account's total is its final running total: 50 for Current and 70 for Savings.
            Assert.Equal(new[] { "Current:50", "Savings:70" }, totals.Select(t => t.Key.Name + ":" + t.Value.ToString("0")));
        }

        [Fact]
        public void AccountTypesAreListedAndFoundByIdAndName()
        {
            // Types are written straight to the data layer, and the store gives them ids 1 and 2
            // in insertion order, which the lookups below rely on.
            _db.AccountTypes.AddObject(new Data.AccountType { Name = "Account" });
            _db.AccountTypes.AddObject(new Data.AccountType { Name = "Credit Card" });
            _db.SaveChanges();
            ITypeManager types = new TypeManager(new AccountTypeRepository(_db));

            Assert.Equal(new[] { "Account", "Credit Card" }, types.ListAccountTypes().Select(t => t.Name));
            Assert.Equal("Credit Card", types.GetAccountTypeById(2).Name);
            Assert.Equal(1, types.GetAccountTypeByName("Account").Id);
            // An unknown name gives null rather than throwing.
            Assert.Null(types.GetAccountTypeByName("Web"));
        }

        /// <summary>
        /// Seeds one user with the password "old" and reports id 1, which holds only because the
        /// store is still empty when this is called.
        /// </summary>
        private IUserManager UsersWithOne(out int id)
        {
            _db.Users.AddObject(new Data.User { Name = "Alice", Password = "old" });
            _db.SaveChanges();
            id = 1;
            return new UserManager(new UserRepository(_db));
        }

        [Fact]
        public void PasswordChangeNeedsTheOldPasswordAndAMatchingConfirmation()
        {
            int id;
            var users = UsersWithOne(out id);

            // Three failing calls each return false: a confirmation differing only in case, a
            // wrong old password and a blank one; the check after them confirms that "new" still
            // does not log in.
            Assert.False(users.ChangePassword(id, "old", "new", "New"));
            Assert.False(users.ChangePassword(id, "wrong", "new", "new"));
            Assert.False(users.ChangePassword(id, " ", "new", "new"));
            Assert.Equal(-1, users.ValidateUser("Alice", "new"));
            Assert.True(users.ChangePassword(id, "old", "new", "new"));
            Assert.Equal(id, users.ValidateUser("Alice", "new"));
            // After a successful change the old password no longer validates.
            Assert.Equal(-1, users.ValidateUser("Alice", "old"));
        }

        [Fact]
        public void SecretQuestionAndCurrencySymbolAreKeptPerUser()
        {
            int id;
            var users = UsersWithOne(out id);

            // A user with no symbol set yields an empty string, not null.
            Assert.Equal("", users.GetCurrencySymbol(id));
            Assert.True(users.UpdateSecretQuestion(id, "First pet?", "Rex"));
            Assert.True(users.SetCurrencySymbol(id, "£"));
            // An unknown user id makes the setter return false; the getter below likewise gives an
            // empty string for it.
            Assert.False(users.SetCurrencySymbol(99, "$"));

            Assert.Equal("First pet?", users.GetSecretQuestion(id));
            // The answer is checked on the stored row itself.
            Assert.Equal("Rex", _db.Users.Single().SecretAnswer);
            Assert.Equal("£", users.GetCurrencySymbol(id));
            Assert.Equal("", users.GetSecretQuestion(99));
        }

        [Fact]
        public void UsersAreAddedListedUpdatedAndDeleted()
        {
            IUserManager users = new UserManager(new UserRepository(_db));
            var bob = users.Add(new User { Name = "Bob" });
            users.Add(new User { Name = "Carol" });

            users.Update(new User { UserId = bob, Name = "Robert" });

            // Renaming keeps Bob's place, so the listing stays in insertion order.
            Assert.Equal(new[] { "Robert", "Carol" }, users.List().Select(u => u.Name));
            // Listing with a Name template finds the renamed user by the new name.
            Assert.Equal(bob, users.List(new User { Name = "Robert" }).Single().UserId);
            users.Delete(new User { UserId = bob });
            Assert.Equal(new[] { "Carol" }, users.List().Select(u => u.Name));
        }

        [Fact]
        public void TagsAreKeptPerUserAndRenamed()
        {
            ITagManager tags = new TagManager(new TagRepository(_db));
            var food = tags.Add(new Tag { Name = "Food", UserId = 1 });
            var rent = tags.Add(new Tag { Name = "Rent", UserId = 1 });
            tags.Add(new Tag { Name = "Food", UserId = 2 });

            tags.Update(new Tag { TagId = food, Name = "Groceries", UserId = 1 });
            tags.Delete(new Tag { TagId = rent });

            Assert.Equal(new[] { "Groceries" }, tags.List(new Tag { UserId = 1 }).Select(t => t.Name));
            Assert.Equal(2, tags.List().Count());
            Assert.Equal("Groceries", tags.GetById(food).Name);
            // After user 1's Food is renamed, the only tag still called Food is user 2's, the
            // third one added, hence TagId 3; with Rent deleted, two tags remain overall.
            Assert.Equal(3, tags.GetByName("Food").TagId);
        }

        [Fact]
        public void TargetsAreAddedUpdatedFoundAndDeleted()
        {
            ITargetManager targets = new TargetManager(new TargetRepository(_db));
            var holiday = targets.Add(new Target { Title = "Holiday", Amount = 800, TargetDate = new DateTime(2027, 7, 1), AccountId = 3 });
            var food = targets.Add(new Target { Title = "Food", Amount = 200, TargetDate = new DateTime(2027, 1, 31), TagId = 5 });

            targets.Update(new Target { Id = holiday, Title = "Summer", Amount = 900, TargetDate = new DateTime(2027, 8, 1), AccountId = 3 });
            targets.Delete(new Target { Id = food });

            var summer = targets.GetByName("Summer");
            // Every updated field, including the new date, is read back through a lookup by the
            // new title.
            Assert.Equal(new object[] { holiday, 900m, new DateTime(2027, 8, 1), 3 }, new object[] { summer.Id, summer.Amount, summer.TargetDate, summer.AccountId });
            Assert.Equal(new[] { "Summer" }, targets.List().Select(t => t.Title));
            Assert.Null(targets.GetById(food));
        }

        [Fact]
        public void BillsAreAddedPaidRescheduledFoundAndDeleted()
        {
            IBillManager bills = new BillManager(new BillRepository(_db));
            var gas = bills.Add(new Bill { Name = "Gas", Amount = 45, DueDate = new DateTime(2027, 1, 10), Paid = false, Recurring = false, RecurringFequency = 0 });
            var tax = bills.Add(new Bill { Name = "Tax", Amount = 120, DueDate = new DateTime(2027, 4, 1), Paid = false });

            bills.Update(new Bill { Id = gas, Name = "Gas", Amount = 50, DueDate = new DateTime(2027, 2, 10), Paid = true, Recurring = true, RecurringFequency = 2 });
            bills.Delete(new Bill { Id = tax });

            var paid = bills.GetByName("Gas");
            Assert.Equal(new object[] { gas, 50m, new DateTime(2027, 2, 10), true, true, 2 }, new object[] { paid.Id, paid.Amount, paid.DueDate, paid.Paid, paid.Recurring, paid.RecurringFequency });
            Assert.Equal(new[] { "Gas" }, bills.List().Select(b => b.Name));
            Assert.Null(bills.GetById(tax));
            // The client-side Bill model reports validation through its string indexer: an expiry
            // after the due date gives null, and one before it gives an error.
            var edited = new Hisaab.Client.Model.Bill { DueDate = new DateTime(2027, 2, 10), ExpiryDate = new DateTime(2027, 3, 10) };
            Assert.Null(edited["ExpiryDate"]);
            edited.ExpiryDate = new DateTime(2027, 1, 10);
            Assert.NotNull(edited["ExpiryDate"]);
        }

        [Fact]
        public void VehiclesAreAddedRenamedFoundAndDeleted()
        {
            IVehicleManager vehicles = new VehicleManager(new VehicleRepository(_db));
            var car = vehicles.Add(new Vehicle { Name = "Car", UserId = 1 });
            var van = vehicles.Add(new Vehicle { Name = "Van", UserId = 1 });

            vehicles.Update(new Vehicle { Id = car, Name = "Estate", UserId = 1 });
            vehicles.Delete(new Vehicle { Id = van });

            // Both the rename and the deletion are checked, through GetById and through a
            // UserId-filtered list.
            Assert.Equal("Estate", vehicles.GetById(car).Name);
            Assert.Equal(new[] { "Estate" }, vehicles.List(new Vehicle { UserId = 1 }).Select(v => v.Name));
        }

        [Fact]
        public void AVehicleCostIsAlsoAnExpenseOnItsAccountAndKeepsEditedFuel()
        {
            // The vehicle-cost manager is given the transaction repository over the same store, so
            // the expense it records can be read back through Transactions().
            IVehicleTransactionManager costs = new VehicleTransactionManager(new VehicleTransactionRepository(_db), new VehicleRepository(_db), new TransactionRepository(_db));
            var account = Accounts().Add(new Account { Name = "Current", UserId = 1 });
            // Fuel 40 plus oil 10 makes this cost a 50 expense; the second cost's service of 100
            // makes another.
            var id = costs.Add(new VehicleTransaction { VehicleId = 7, Account = account, Milage = 1200, Fuel = 40, Oil = 10 });
            costs.Add(new VehicleTransaction { VehicleId = 8, Account = account, Milage = 50, Service = 100 });

            // Fuel is edited on a cost read back from the manager, so the update carries its
            // TransactionId.
            var cost = costs.GetById(id);
            cost.Fuel = 55;
            costs.Update(cost);

            var written = Transactions().GetById(cost.TransactionId);
            // The linked transaction reads back as a positive 50 with the Expanse type and a title
            // built from vehicle id 7.
            Assert.Equal(new object[] { 50m, TransactionTypes.Expanse, "Transaction for vehicle7" }, new object[] { written.Amount, written.TransactionType, written.Title });
            // The balance counts both costs as expenses: −50 − 100 = −150.
            Assert.Equal(-150m, Accounts().GetAccountBalance(account));
            Assert.Equal(55m, costs.GetById(id).Fuel);
            // Costs are listed in insertion order.
            Assert.Equal(new[] { 1200, 50 }, costs.List().Select(c => c.Milage));
            costs.Delete(cost);
            Assert.Null(costs.GetById(id));
        }
    }
}
