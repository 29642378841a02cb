// Stand-in for SQL Server and its Entity Framework 4 provider (neither runs here): an IDatabase
// whose sets are in-memory IObjectSet<T>s. SaveChanges gives new rows the next Id of their set,
// removes deleted rows, deletes an account's transactions (and a transaction's vehicle costs)
// with it as the schema's cascades do, and keeps both sides of Transaction-Tag in step. Rows saved
// in an ambient transaction that is not completed are put back as they were, as SQL Server does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using Hisaab.Data.Entities;
using Hisaab.Data.Interfaces;

namespace Hisaab.Data.InMemory
{
    public class InMemoryDatabase : IDatabase
    {
        private readonly InMemorySet<Account> _accounts = new InMemorySet<Account>();
        private readonly InMemorySet<AccountType> _accountTypes = new InMemorySet<AccountType>();
        private readonly InMemorySet<Tag> _tags = new InMemorySet<Tag>();
        private readonly InMemorySet<Transaction> _transactions = new InMemorySet<Transaction>();
        private readonly InMemorySet<Vehicle> _vehicles = new InMemorySet<Vehicle>();
        private readonly InMemorySet<VehicleTransaction> _vehicleTransactions = new InMemorySet<VehicleTransaction>();
        private readonly InMemorySet<User> _users = new InMemorySet<User>();
        private readonly InMemorySet<Target> _targets = new InMemorySet<Target>();
        private readonly InMemorySet<Bill> _bills = new InMemorySet<Bill>();

        public IObjectSet<Account> Accounts { get { return _accounts; } }
        public IObjectSet<AccountType> AccountTypes { get { return _accountTypes; } }
        public IObjectSet<Tag> Tags { get { return _tags; } }
        public IObjectSet<Transaction> Transactions { get { return _transactions; } }
        public IObjectSet<Vehicle> Vehicles { get { return _vehicles; } }
        public IObjectSet<VehicleTransaction> VehicleTransactions { get { return _vehicleTransactions; } }
        public IObjectSet<User> Users { get { return _users; } }
        public IObjectSet<Target> Targets { get { return _targets; } }
        public IObjectSet<Bill> Bills { get { return _bills; } }

        private System.Transactions.Transaction _enlisted;

        public int SaveChanges()
        {
            var ambient = System.Transactions.Transaction.Current;
            if (ambient != null && !ambient.Equals(_enlisted))
            {
                _enlisted = ambient;
                ambient.EnlistVolatile(new Undo(this), System.Transactions.EnlistmentOptions.None);
            }
            foreach (var account in _accounts.Deleted)
            {
                foreach (var transaction in _transactions.Where(t => t.Account == account.Id))
                {
                    _transactions.DeleteObject(transaction);
                }
            }
            foreach (var transaction in _transactions.Deleted)
            {
                foreach (var cost in _vehicleTransactions.Where(v => v.TransactionId == transaction.Id))
                {
                    _vehicleTransactions.DeleteObject(cost);
                }
            }
            foreach (var tag in _tags.Deleted)
            {
                foreach (var transaction in _transactions.Where(t => t.Tags.Contains(tag)).ToList())
                {
                    transaction.Tags.Remove(tag);
                }
            }
            // The count is only of added and deleted rows; Entity Framework's SaveChanges also
            // counts modified objects, which this stub never tracks.
            var written = _accounts.Save() + _accountTypes.Save() + _tags.Save() + _transactions.Save() + _vehicles.Save()
                          + _vehicleTransactions.Save() + _users.Save() + _targets.Save() + _bills.Save();
            Link();
            return written;
        }

        private void Link()
        {
            foreach (var tag in _tags)
            {
                var linked = _transactions.Where(t => t.Tags.Contains(tag)).ToList();
                foreach (var transaction in tag.Transactions.Except(linked).ToList())
                {
                    tag.Transactions.Remove(transaction);
                }
                foreach (var transaction in linked.Except(tag.Transactions).ToList())
                {
                    tag.Transactions.Add(transaction);
                }
            }
        }

        /// <summary>
        /// Keeps every set as it stands when a transaction first saves, and puts it back if that
        /// transaction rolls back.
        /// </summary>
        private class Undo : System.Transactions.IEnlistmentNotification
        {
            private readonly InMemoryDatabase _database;
            private readonly List<Action> _restores;

            public Undo(InMemoryDatabase database)
            {
                _database = database;
                _restores = new List<Action> { database._accounts.Keep(), database._accountTypes.Keep(), database._tags.Keep(),
                    database._transactions.Keep(), database._vehicles.Keep(), database._vehicleTransactions.Keep(),
                    database._users.Keep(), database._targets.Keep(), database._bills.Keep() };
            }

            public void Prepare(System.Transactions.PreparingEnlistment enlistment) { enlistment.Prepared(); }
            public void Commit(System.Transactions.Enlistment enlistment) { enlistment.Done(); }
            public void InDoubt(System.Transactions.Enlistment enlistment) { enlistment.Done(); }

            public void Rollback(System.Transactions.Enlistment enlistment)
            {
                _restores.ForEach(restore => restore());
                _database.Link();
                enlistment.Done();
            }
        }

        /// <summary>
        /// The rows are the store, so there is nothing to reload.
        /// </summary>
        public void Refresh(RefreshMode refreshMode, object entity)
        {
        }

        /// <summary>
        /// Does nothing in this stub, unlike Entity Framework's Refresh, which reloads the
        /// entities' values from the store.
        /// </summary>
        public void Refresh(RefreshMode refreshMode, IEnumerable collection)
        {
        }
    }

    /// <summary>
    /// The saved rows of one entity set; added and deleted rows wait for Save.
    /// </summary>
    public class InMemorySet<T> : IObjectSet<T> where T : class
    {
        private static readonly Func<T, int> GetId = x => (int)typeof(T).GetProperty("Id").GetValue(x);
        private readonly List<T> _rows = new List<T>();
        private readonly List<T> _added = new List<T>();
        internal readonly List<T> Deleted = new List<T>();
        private readonly IQueryable<T> _query;

        public InMemorySet()
        {
            _query = new EnumerableQuery<T>(Snapshot());
        }

        /// <summary>
        /// Each enumeration reads a copy of the rows, so a query can be read while rows change.
        /// </summary>
        private IEnumerable<T> Snapshot()
        {
            foreach (var row in _rows.ToList()) yield return row;
        }

        public void AddObject(T entity)
        {
            _added.Add(entity);
        }

        public void Attach(T entity)
        {
            // An attached row joins the saved rows at once and shows in queries, unlike Entity
            // Framework, where Attach only tracks the entity as unchanged and writes nothing to
            // the store.
            if (!_rows.Contains(entity)) _rows.Add(entity);
        }

        public void DeleteObject(T entity)
        {
            if (!Deleted.Contains(entity)) Deleted.Add(entity);
        }

        public void Detach(T entity)
        {
            // Removes the row from the saved rows, so later queries no longer return it; in Entity
            // Framework, Detach only stops tracking the entity and the row stays in the store.
            _rows.Remove(entity);
        }

        /// <summary>
        /// Keeps the saved rows and their plain values, and returns what puts them back.
        /// </summary>
        internal Action Keep()
        {
            // Only writable value-type and string properties are kept, so on rollback collections
            // such as a transaction's Tags keep their changes, unlike SQL Server, which rolls back
            // every row written in the transaction.
            var columns = typeof(T).GetProperties().Where(p => p.CanWrite && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))).ToList();
            var kept = _rows.ToDictionary(row => row, row => columns.Select(c => c.GetValue(row)).ToList());
            return () =>
            {
                _rows.Clear();
                _added.Clear();
                Deleted.Clear();
                foreach (var row in kept)
                {
                    for (var i = 0; i < columns.Count; i++) columns[i].SetValue(row.Key, row.Value[i]);
                    _rows.Add(row.Key);
                }
            };
        }

        internal int Save()
        {
            var written = _added.Count + Deleted.Count;
            foreach (var entity in _added)
            {
                typeof(T).GetProperty("Id").SetValue(entity, _rows.Select(GetId).DefaultIfEmpty(0).Max() + 1);
                _rows.Add(entity);
            }
            Deleted.ForEach(x => _rows.Remove(x));
            _added.Clear();
            Deleted.Clear();
            return written;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _query.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public Type ElementType { get { return typeof(T); } }
        public Expression Expression { get { return _query.Expression; } }
        public IQueryProvider Provider { get { return _query.Provider; } }
    }
}
