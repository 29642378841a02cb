/*
 * Exposes one HisaabDataModel through the IDatabase interface. Each entity-set property returns
 * that model's set, and SaveChanges, both Refresh overloads and Dispose pass straight through to
 * it. Every member shares the one model made with this Database, so changes made through any of
 * the sets are saved together by a single SaveChanges call.
 */
namespace Hisaab.Data
{
    using System.Collections.Generic;
    using System.Data.Objects;
    using Hisaab.Data.Entities;
    using Hisaab.Data.Interfaces;

    public sealed class Database : IDatabase
    {
        /// <summary>
        /// Created together with this Database and released by Dispose, so the model lives exactly
        /// as long as its wrapper.
        /// </summary>
        private readonly HisaabDataModel _dataModel = new HisaabDataModel();

        public IObjectSet<Account> Accounts
        {
            get { return _dataModel.Accounts; }
        }

        public IObjectSet<AccountType> AccountTypes
        {
            get { return _dataModel.AccountTypes; }
        }

        public IObjectSet<Tag> Tags
        {
            get { return _dataModel.Tags; }
        }

        public IObjectSet<Transaction> Transactions
        {
            get { return _dataModel.Transactions; }
        }

        public IObjectSet<Vehicle> Vehicles
        {
            get { return _dataModel.Vehicles; }
        }

        public IObjectSet<VehicleTransaction> VehicleTransactions
        {
            get { return _dataModel.VehicleTransactions; }
        }

        public IObjectSet<User> Users
        {
            get { return _dataModel.Users; }
        }

        public IObjectSet<Target> Targets
        {
            get { return _dataModel.Targets; }
        }

        public IObjectSet<Bill> Bills
        {
            get { return _dataModel.Bills; }
        }


        /// <summary>
        /// Returns whatever count the model's own SaveChanges reports, unchanged.
        /// </summary>
        public int SaveChanges()
        {
            return _dataModel.SaveChanges();
        }

        /// <summary>
        /// VehicleRepository.Add calls this with StoreWins right after saving a new entity, so the
        /// entity's values are reloaded from the store.
        /// </summary>
        public void Refresh(RefreshMode refreshMode, object entity)
        {
            _dataModel.Refresh(refreshMode, entity);
        }

        public void Refresh(RefreshMode refreshMode, System.Collections.IEnumerable collection)
        {
            _dataModel.Refresh(refreshMode, collection);
        }

        public void Dispose()
        {
            _dataModel.Dispose();
        }
    }

}
