/*
 * User repository that adds a credential check returning an int.
 */
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface IUserRepository : IBaseRepository<User>, IReadOnlyRepository<User>
    {
        int ValidateUser(string username, string password);
    }
}
