using System.Collections.Generic;
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
    /// <summary>
    /// Declares account type queries only; unlike most managers here it does not extend the generic
    /// add, update and delete contract.
    /// </summary>
    public interface ITypeManager
    {
        IEnumerable<AccountType> ListAccountTypes(AccountType query = null, int? pageNo = null, int? pageSize = null);

        AccountType GetAccountTypeById(int id);

        AccountType GetAccountTypeByName(string name);
    }
}
