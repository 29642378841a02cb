/*
 * Serves tag listing, lookup and changes over a tag repository. Business Tag objects are mapped to
 * data Tag objects on the way in and back on the way out. Besides the usual operations, it fetches
 * the tags attached to one transaction through a dedicated repository call. The repository is set
 * once at construction and shared by all methods.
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

namespace Hisaab.Business
{
    public class TagManager : ITagManager
    {
        readonly ITagRepository _tagRepository;

        /// <summary>
        /// Resolves the repository from the global service locator, which must be configured first.
        /// </summary>
        public TagManager()
            : this(ServiceLocator.Current.GetInstance<ITagRepository>())
        {
        }

        public TagManager(ITagRepository tagRepository)
        {
            Contract.Requires<ArgumentNullException>(tagRepository != null, "tagRepository != null");

            _tagRepository = tagRepository;
        }

        public IEnumerable<Tag> List(Tag filter, int? pageNo, int? pageSize)
        {
            // Query results are materialised once and then mapped lazily, giving new Tag objects
            // on each enumeration.
            return _tagRepository.Query(ObjectMapper.Map<Tag, Data.Entities.Tag>(filter), pageNo, pageSize).ToList().Select(x => ObjectMapper.Map<Data.Entities.Tag, Tag>(x));
        }

        public int Add(Tag entity)
        {
            return _tagRepository.Add(ObjectMapper.Map<Tag, Data.Entities.Tag>(entity));
        }

        public void Update(Tag entity)
        {
            _tagRepository.Update(ObjectMapper.Map<Tag, Data.Entities.Tag>(entity));
        }

        public void Delete(Tag entity)
        {
            _tagRepository.Delete(ObjectMapper.Map<Tag, Data.Entities.Tag>(entity));
        }

        public Tag GetById(int id)
        {
            return ObjectMapper.Map<Data.Entities.Tag, Tag>(_tagRepository.FindById(id));
        }

        public IEnumerable<Tag> GetTagsByTransaction(int transactionId)
        {
            // Unlike List, this copies the mapped tags into a list, so every enumeration returns
            // the same objects.
            return _tagRepository.GetTagsForTransaction(transactionId).Select(x => ObjectMapper.Map<Data.Entities.Tag, Tag>(x)).ToList();
        }

        public Tag GetByName(string tagName)
        {
            // Only Name is set on the filter; the first match is mapped, or null is passed to the
            // mapper when there is none.
            return ObjectMapper.Map<Data.Entities.Tag, Tag>(_tagRepository.Query(new Data.Entities.Tag() { Name = tagName }).FirstOrDefault());
        }
    }
}
