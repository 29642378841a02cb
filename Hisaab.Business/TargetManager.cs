/*
 * Gives business callers access to target records by translating between business-layer Target
 * objects and data-layer entities around one repository. Each operation maps its input through
 * ObjectMapper, hands it to the repository, and maps any result back, so the repository only sees
 * data-layer types. The repository is injected, or fetched from ServiceLocator.Current by the
 * parameterless constructor, which needs a locator provider set beforehand.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using CommonServiceLocator;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Common;
using Hisaab.Data.Interfaces;
using EData = Hisaab.Data.Entities;

namespace Hisaab.Business
{
    public class TargetManager : ITargetManager
    {
        private readonly ITargetRepository _targetRepository;

        #region Public members

        public TargetManager() : this(ServiceLocator.Current.GetInstance<ITargetRepository>())
        {
        }

        public TargetManager(ITargetRepository targetRepository)
        {
            Contract.Requires<ArgumentNullException>(targetRepository != null);
            _targetRepository = targetRepository;
        }

        public IEnumerable<Target> List(Target filter = null, int? pageNo = null, int? pageSize = null)
        {
            // ToList runs the repository query before mapping, so results are fetched once, while
            // the Select mapping stays deferred until enumeration.
            return
                _targetRepository.Query(ObjectMapper.Map<Target, EData.Target>(filter), pageNo, pageSize)
                    .ToList()
                    .Select(x => ObjectMapper.Map<Data.Entities.Target, Target>(x));
        }

        public int Add(Target entity)
        {
            return _targetRepository.Add(ObjectMapper.Map<Target, EData.Target>(entity));
        }

        public void Update(Target entity)
        {
            _targetRepository.Update(ObjectMapper.Map<Target, EData.Target>(entity));
        }

        public void Delete(Target entity)
        {
            _targetRepository.Delete(ObjectMapper.Map<Target, EData.Target>(entity));
        }

        public Target GetById(int id)
        {
            return ObjectMapper.Map<EData.Target, Target>(_targetRepository.FindById(id));
        }

        #endregion

        public Target GetByName(string targetName)
        {
            // Queries with a filter entity holding only the title and takes the first match; with
            // duplicate titles, which one wins depends on the repository's ordering.
            return
                ObjectMapper.Map<EData.Target, Target>(
                    _targetRepository.Query(new EData.Target() {Title = targetName})
                        .FirstOrDefault());
        }
    }
}
