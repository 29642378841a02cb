/*
 * Holds login credentials for binding and validates that neither the user name nor the password is
 * empty. Setters raise PropertyChanged only when the value changes.
 */
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    public class User : ModelBase, IDataErrorInfo
    {
        #region Fields

        private string _userName;
        private string _password;
        private string _error;
        #endregion

        #region Properties

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                if (_userName != value)
                {
                    _userName = value;
                    RaisePropertyChangedEvent("UserName");
                }
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                // String != compares contents, so re-entering the same password raises nothing.
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChangedEvent("Password");
                }
            }
        }


        /// <summary>
        /// Setter exists, unlike the other models. The indexer sets Error on every query, to the
        /// failure message or to an empty string, so it holds the result for the last column asked.
        /// </summary>
        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public string this[string columnName]
        {
            get 
            {
                // IsNullOrEmpty is used, so a name of only spaces, e.g. "  ", passes this check.
                if (columnName == "UserName" && string.IsNullOrEmpty(this.UserName))
                {
                    _error = "UserName cannot be empty";
                    return "UserName cannot be empty";
                }
                else if (columnName == "Password" && string.IsNullOrEmpty(this.Password))
                {
                    _error = "Password cannot be empty";
                    return "Password cannot be empty";
                }
                else
                {
                    // Any other column, or a filled field, returns and stores an empty string
                    // rather than null, so a query for an unrelated column clears an earlier
                    // failure in Error.
                    _error = string.Empty;
                    return string.Empty;
                }
                

            }
        }
        #endregion 
    }
}
