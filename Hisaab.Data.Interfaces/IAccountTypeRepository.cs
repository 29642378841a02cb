using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    /// <summary>
    /// Account types are read only.
    /// </summary>
    public interface IAccountTypeRepository : IReadOnlyRepository<AccountType>
    {
    }
}
