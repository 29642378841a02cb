/*
 * Stores, reads, changes and deletes Bill records through an IDatabase, which is either passed in
 * or taken from the service locator. Lookups by id go through BillFilter with a Bill whose only
 * set field is Id. The query methods hand their optional page number and size to Page. Add, Update
 * and Delete each call SaveChanges themselves, so each of them commits at once.
 */
namespace Hisaab.Data
{
    using System;
    using System.Data.Objects;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using Hisaab.Common;
    using Hisaab.Data.Entities;
    using Hisaab.Data.Filters;
    using Hisaab.Data.Interfaces;
    using CommonServiceLocator;

    public class BillRepository : IBillRepository
    {
        private readonly IDatabase _database;

        /// <summary>
        /// Resolves IDatabase from ServiceLocator.Current, so the locator must be configured before
        /// this constructor runs.
        /// </summary>
        public BillRepository() : this(ServiceLocator.Current.GetInstance<IDatabase>())
        {
        }

        public BillRepository(IDatabase database)
        {
            Contract.Requires<ArgumentNullException>(database != null);
            _database = database;
        }

        public IQueryable<Bill> Query(Bill filter, int? pageNo = null, int? pageSize = null)
        {
            // BillFilter decides which fields of filter narrow the result, and Page then applies
            // the paging arguments.
            return BillFilter.Filter(_database.Bills, filter).Page<Bill>(pageNo, pageSize);
        }

        public IQueryable<Bill> Filter(Expression<Func<Bill, bool>> filter, int? pageNo = null, int? pageSize = null)
        {
            return _database.Bills.Where(filter).Page<Bill>(pageNo, pageSize);
        }

        public Bill FindById(int id)
        {
            return BillFilter.Filter(_database.Bills, new Bill() { Id = id }).FirstOrDefault();
        }

        public int Add(Bill entity)
        {
            _database.Bills.AddObject(entity);
            _database.SaveChanges();
            // StoreWins reloads the saved row over the in-memory values, so entity carries values
            // the store generated, such as Id.
            _database.Refresh(RefreshMode.StoreWins, entity);
            return entity.Id;
        }

        public void Update(Bill entity)
        {
            // Loads the tracked row and copies fields onto it so only these seven fields change; any
            // other field on entity is ignored.
            var bill = BillFilter.Filter(_database.Bills, new Bill() { Id = entity.Id }).FirstOrDefault();

            if (bill != null)
            {
                bill.Name = entity.Name;
                bill.Amount = entity.Amount;
                bill.DueDate = entity.DueDate;
                bill.Paid = entity.Paid;
                bill.Recurring = entity.Recurring;
                bill.RecurringFequency = entity.RecurringFequency;
                bill.ExpiryDate = entity.ExpiryDate;
            }

            // Runs even when no bill matched, so any other pending changes in the context are
            // still committed.
            _database.SaveChanges();
        }

        public void Delete(Bill entity)
        {
            // Only entity.Id is used, so the object deleted is the one the context tracks.
            var dbEntity = BillFilter.Filter(_database.Bills, new Bill() { Id = entity.Id }).FirstOrDefault();

            if (dbEntity != null)
            {
                _database.Bills.DeleteObject(dbEntity);
            }

            _database.SaveChanges();
        }
    }
}
