/*
 * Declares user credential and preference calls beside the generic operations: validating a login,
 * changing a password, a secret question and answer, and a currency symbol.
 */
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
    public interface IUserManager : IManagerBase<User>
    {
        int ValidateUser(string username, string password);

        bool ChangePassword(int userId, string oldPassword, string newPassword, string confirmPassword);

        string GetSecretQuestion(int userId);

        bool UpdateSecretQuestion(int userId, string secretQuestion, string secretAnswer);

        string GetCurrencySymbol(int userId);

        bool SetCurrencySymbol(int userId, string symbol);
    }
}
