/*
 * Serves bill listing, lookup and changes. Each method maps business Bill objects to data Bill
 * objects, passes them to a bill repository and maps any results back. The repository is fixed at
 * construction, and no method checks its input before calling it.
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
    public class BillManager : IBillManager
    {
        readonly IBillRepository _billRepository;

        /// <summary>
        /// Pulls the repository from the global service locator, which must already be configured.
        /// </summary>
        public BillManager()
            : this(ServiceLocator.Current.GetInstance<IBillRepository>())
        {
        }

        public BillManager(IBillRepository billRepository)
        {
            Contract.Requires<ArgumentNullException>(billRepository != null, "billRepository != null");

            _billRepository = billRepository;
        }

        public IEnumerable<Bill> List(Bill filter = null, int? pageNo = null, int? pageSize = null)
        {
            // All three parameters default to null, so a bare List() passes a null filter and no
            // paging; results are materialised once and then mapped lazily.
            var data = _billRepository.Query(ObjectMapper.Map<Bill, Data.Entities.Bill>(filter), pageNo, pageSize).ToList();
            return data.Select(x => ObjectMapper.Map<Data.Entities.Bill, Bill>(x));
        }

        public int Add(Bill entity)
        {
            return _billRepository.Add(ObjectMapper.Map<Bill, Data.Entities.Bill>(entity));
        }

        public void Update(Bill entity)
        {
            _billRepository.Update(ObjectMapper.Map<Bill, Data.Entities.Bill>(entity));
        }

        public void Delete(Bill entity)
        {
            _billRepository.Delete(ObjectMapper.Map<Bill, Data.Entities.Bill>(entity));
        }

        public Bill GetById(int id)
        {
            return ObjectMapper.Map<Data.Entities.Bill, Bill>(_billRepository.FindById(id));
        }

        public Bill GetByName(string billName)
        {
            // Builds a filter that holds only the name and maps the first match; when nothing
            // matches, null goes to the mapper.
            return ObjectMapper.Map<Data.Entities.Bill, Bill>(_billRepository.Query(new Data.Entities.Bill { Name = billName }).FirstOrDefault());
        }
    }
}
