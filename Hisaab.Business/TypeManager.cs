/*
 * Reads account types through the account type repository and maps each data entity to the
 * business AccountType, either by example query with optional paging, by id, or by name.
 */
using System.Collections.Generic;
using System.Linq;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using Hisaab.Common;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;

namespace Hisaab.Business
{
    public class TypeManager : ITypeManager
    {
        private readonly IAccountTypeRepository _accountTypeRepository;

        public TypeManager() : this(ServiceLocator.Current.GetInstance<IAccountTypeRepository>())
        {
        }

        public TypeManager(IAccountTypeRepository accountTypeRepository)
        {
            _accountTypeRepository = accountTypeRepository;
        }

        public IEnumerable<AccountType> ListAccountTypes(AccountType query = null, int? pageNo = null, int? pageSize = null)
        {
            // The example query is mapped to a data entity, and the rows are materialised with
            // ToList before they are mapped back.
            return _accountTypeRepository.Query(ObjectMapper.Map<AccountType, Data.Entities.AccountType>(query), pageNo, pageSize)
                .ToList()
                .Select(m => ObjectMapper.Map<Data.Entities.AccountType, AccountType>(m));
        }

        public AccountType GetAccountTypeById(int id)
        {
            return ObjectMapper.Map<Data.Entities.AccountType, AccountType>(_accountTypeRepository.FindById(id));
        }

        public AccountType GetAccountTypeByName(string name)
        {
            // Name is the only field set on the example entity, and the first match is mapped, or
            // null when there is none.
            return
                ObjectMapper.Map<Data.Entities.AccountType, AccountType>(
                    _accountTypeRepository.Query(new Data.Entities.AccountType {Name = name}).FirstOrDefault());
        }
    }
}
