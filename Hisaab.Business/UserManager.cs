/*
 * Handles user records by mapping between the business and data user types with ObjectMapper and
 * passing the work to the user repository. The password, secret question and currency methods each
 * load the user by id, change or read one field, and write the whole record back. An unknown id
 * gives false or an empty string instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hisaab.Business.Interfaces;
using Hisaab.Common;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;
using System.Diagnostics.Contracts;

namespace Hisaab.Business
{
    /// <summary>
    /// Manager class for User business entity.
    /// </summary>
    public class UserManager : IUserManager
    {
        #region Variables

        private readonly IUserRepository _userRepository;

        #endregion

        #region Ctors

        /// <summary>
        /// Default ctor.
        /// </summary>
        public UserManager()
            : this(ServiceLocator.Current.GetInstance<IUserRepository>())
        {
        }

        /// <summary>
        /// Parameterized ctor.
        /// </summary>
        /// <param name="userRepository"></param>
        public UserManager(IUserRepository userRepository)
        {
            // Preconditions
            Contract.Requires<ArgumentNullException>(userRepository != null, "userRepository != null");

            _userRepository = userRepository;
        } 
        #endregion

        #region IUserManager Impl

        public IEnumerable<Entities.User> List(Entities.User filter, int? pageNo, int? pageSize)
        {
            // The filter is mapped to a data entity before the query. ToList materializes the
            // repository results, but the Select that follows is deferred, so each enumeration
            // maps the rows to business users again.
            return _userRepository.Query(ObjectMapper.Map<Entities.User, Data.Entities.User>(filter), pageNo, pageSize)
                .ToList().Select(x =>
                {
                    return ObjectMapper.Map<Data.Entities.User, Entities.User>(x);
                });
        }

        public int Add(Entities.User entity)
        {
            // Returns whatever id the repository's Add gives back for the new record.
            return _userRepository.Add(ObjectMapper.Map<Entities.User, Data.Entities.User>(entity));
        }

        public void Update(Entities.User entity)
        {
            _userRepository.Update(ObjectMapper.Map<Entities.User, Data.Entities.User>(entity));
        }

        public void Delete(Entities.User entity)
        {
            _userRepository.Delete(ObjectMapper.Map<Entities.User, Data.Entities.User>(entity));
        }

        public int ValidateUser(string username, string password)
        {
            return _userRepository.ValidateUser(username, password);
        }

        public bool ChangePassword(int userId, string oldPassword, string newPassword, string confirmPassword)
        {
            // Rejects the change before any lookup if either password is blank or the confirmation
            // differs. The invariant-culture comparison is case-sensitive, so "abc" and "ABC" do
            // not match.
            if (string.IsNullOrWhiteSpace(oldPassword) ||
                string.IsNullOrWhiteSpace(newPassword) ||
                !newPassword.Equals(confirmPassword, StringComparison.InvariantCulture))
            {
                return false;
            }

            var user = _userRepository.FindById(userId);

            // Nothing is written when the user is missing or the stored password does not equal
            // the old one. Both cases return false, so the caller cannot tell them apart.
            if (user != null && user.Password.Equals(oldPassword))
            {
                // Passwords matched.
                user.Password = newPassword;

                _userRepository.Update(user);

                return true;
            }

            return false;
        }

        public string GetSecretQuestion(int userId)
        {
            var user = _userRepository.FindById(userId);
            if (user != null)
            {
                return user.SecretQuestion;
            }

            // An unknown user gives an empty string, the same result as a user whose question is
            // empty.
            return string.Empty;
        }

        public bool UpdateSecretQuestion(int userId, string secretQuestion, string secretAnswer)
        {
            var user = _userRepository.FindById(userId);
            if (user != null)
            {
                // Both values are stored exactly as given, and neither is checked for being blank.
                user.SecretQuestion = secretQuestion;
                user.SecretAnswer = secretAnswer;

                _userRepository.Update(user);

                return true;
            }
            return false;
        }

        public string GetCurrencySymbol(int userId)
        {
            var user = _userRepository.FindById(userId);
            if (user != null)
            {
                // The currency value is stored in CurrencyLocale, and a null stored value comes
                // back as an empty string.
                return user.CurrencyLocale ?? string.Empty;
            }

            return string.Empty;
        }

        public bool SetCurrencySymbol(int userId, string symbol)
        {
            var user = _userRepository.FindById(userId);
            if (user != null)
            {
                user.CurrencyLocale = symbol;

                _userRepository.Update(user);

                return true;
            }
            return false;
        }

        #endregion
    }
}
