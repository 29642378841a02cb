/*
 * Reads and writes Vehicle rows through an IDatabase, which is either injected or resolved from
 * the service locator. Queries run Vehicles through VehicleFilter, given a sample Vehicle, or
 * through a caller's predicate, and then through PageFilter. FindById, Update and Delete reuse
 * VehicleFilter with a sample that carries only the Id. Add, Update and Delete each call
 * SaveChanges at once, so any other changes pending on the same IDatabase are saved along with
 * them.
 */
namespace Hisaab.Data
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Diagnostics.Contracts;
    using Hisaab.Data.Entities;
    using Hisaab.Data.Interfaces;
    using Hisaab.Data.Filters;
    using CommonServiceLocator;
    

    public class VehicleRepository : IVehicleRepository
    {
        private readonly IDatabase _database;
        
        #region Constructor
        
        /// <summary>
        /// ServiceLocator.Current must be set up, with an IDatabase registered, before this
        /// constructor runs.
        /// </summary>
        public VehicleRepository() : this(ServiceLocator.Current.GetInstance<IDatabase>()) 
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Hisaab.Data.VehicleRepository"/> class.
        /// </summary>
        /// <param name='database'>
        /// Database.
        /// </param>
        public VehicleRepository(IDatabase database)
        {
            //Make sure we are passed an object
            Contract.Requires<ArgumentNullException>(database != null);
            _database = database;
        }
        #endregion

        #region Implement Base
        
        public IQueryable<Vehicle> Query(Vehicle filter, int? pageNo, int? pageSize)
        {
            // The result is an IQueryable, so the filtered and paged query only runs when the
            // caller enumerates it.
            return PageFilter.Page(VehicleFilter.Filter(_database.Vehicles,filter), pageNo, pageSize);
        }
        
        public IQueryable<Vehicle> Filter(Expression<Func<Vehicle, bool>> filter, int? pageNo, int? pageSize)
        {
            return PageFilter.Page(_database.Vehicles.Where(filter), pageNo, pageSize);
        }

        public Vehicle FindById(int id)
        {
            // Returns null when no vehicle matches. It depends on VehicleFilter matching on the Id
            // carried by the sample.
            return VehicleFilter.Filter(_database.Vehicles, new Vehicle() { Id = id }).FirstOrDefault();
        }

        public int Add(Vehicle entity)
        {
            _database.Vehicles.AddObject(entity);
            _database.SaveChanges();
            // The entity is saved first and then reloaded with StoreWins, before its Id is read
            // and returned.
            _database.Refresh(System.Data.Objects.RefreshMode.StoreWins, entity);
            return entity.Id;
        }

        public void Update(Vehicle entity)
        {
            Vehicle updated = VehicleFilter.Filter(_database.Vehicles, new Vehicle() { Id = entity.Id }).FirstOrDefault();
            if (updated != null)
            {
                updated.Id = entity.Id;
                // Only Title is copied from the incoming entity; any other values it carries are
                // ignored.
                updated.Title = entity.Title;
            }
            // This runs even when no match was found, and it still commits whatever else is
            // pending.
            _database.SaveChanges();
        }

        public void Delete(Vehicle entity)
        {
            Vehicle deleted = VehicleFilter.Filter(_database.Vehicles, new Vehicle() { Id = entity.Id }).FirstOrDefault();
            if (deleted != null)
            {
                _database.Vehicles.DeleteObject(deleted);
            }
            // Deleting an Id that matches nothing is not an error; only the save runs.
            _database.SaveChanges();
        }
        
        #endregion
    }
}
