/*
 * Reads and writes tags held in an IDatabase. Queries return unexecuted queryables, narrowed by an
 * example tag or a predicate and then paged. Each Add, Update or Delete changes the tag set and
 * calls SaveChanges at once, so every call is saved on its own. Update and Delete first look up
 * the stored tag by id. Only the passed entity's Id is read, plus its Name for Update.
 */
namespace Hisaab.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Linq.Expressions;
    using Filters;
    using Hisaab.Data.Entities;
    using Hisaab.Data.Interfaces;
    using CommonServiceLocator;

    public class TagRepository : ITagRepository
    {
        private readonly IDatabase _database;

        /// <summary>
        /// Needs a configured ServiceLocator.Current to supply the IDatabase.
        /// </summary>
        public TagRepository()
            : this(ServiceLocator.Current.GetInstance<IDatabase>())
        {
        }

        public TagRepository(IDatabase database)
        {
            Contract.Requires<ArgumentNullException>(database != null);
            _database = database;
        }

        #region IReadOnlyRepository<Tag> Members

        public IQueryable<Tag> Query(Tag filter, int? pageNo, int? pageSize)
        {
            return _database.Tags.Filter(filter).Page(pageNo, pageSize);
        }

        public IQueryable<Tag> Filter(Expression<Func<Tag, bool>> filter, int? pageNo, int? pageSize)
        {
            return _database.Tags.Where(filter).Page(pageNo, pageSize);
        }

        public Tag FindById(int id)
        {
            return _database.Tags.Filter(new Tag { Id = id }).FirstOrDefault();
        }

        #endregion

        #region IBaseRepository<Tag> Members

        public int Add(Tag entity)
        {
            _database.Tags.AddObject(entity);
            _database.SaveChanges();
            // Reloads the entity from the store after saving, so its properties hold the stored
            // values before the Id is returned.
            _database.Refresh(RefreshMode.StoreWins, entity);
            return entity.Id;
        }

        public void Update(Tag entity)
        {
            var tag = _database.Tags.Filter(new Tag { Id = entity.Id }).FirstOrDefault();
            if (tag != null)
            {
                // Only Name is copied; an unknown id changes nothing, but SaveChanges still runs.
                tag.Name = entity.Name;
            }

            _database.SaveChanges();
        }

        public void Delete(Tag entity)
        {
            var tag = _database.Tags.Filter(new Tag { Id = entity.Id }).FirstOrDefault();
            if (tag != null)
            {
                _database.Tags.DeleteObject(tag);
            }

            // Runs even when no tag matched, which saves any other pending changes held by the
            // database.
            _database.SaveChanges();
        }

        #endregion

        public IEnumerable<Tag> GetTagsForTransaction(int transactionId)
        {
            return _database.Tags.FilterByTransaction(transactionId);
        }
    }
}
