/*
 * Holds the parts of a database connection, server, database name, an integrated-authentication
 * flag and a user name and password, as separate bindable properties. Nothing here assembles them
 * into one string; each setter only stores its value and raises PropertyChanged when it changes.
 */
namespace Hisaab.Client.Model
{
    public class ConnectionString : ModelBase
    {
        private string _server;
        private string _database;
        /// <summary>
        /// Independent of UserName and Password here: setting it neither clears nor checks them.
        /// </summary>
        private bool _useIntegratedAuthentication;
        private string _userName;
        private string _password;

        public string Server
        {
            get { return _server; }
            set 
            {
                // A null-to-empty change counts as a change, since null and "" are unequal
                // strings.
                if (_server != value)
                {
                    this._server = value;
                    this.RaisePropertyChangedEvent("Server");
                }
            }
        }
        public string Database
        {
            get { return _database; }
            set 
            {
                if (_database != value)
                {
                    this._database = value;
                    this.RaisePropertyChangedEvent("Database");
                }
            }
        }

        public bool UseIntegratedAuthentication
        {
            get { return _useIntegratedAuthentication; }
            set
            {
                // Only an actual flip raises UseIntegratedAuthentication; assigning the value it
                // already has stays silent.
                if(_useIntegratedAuthentication != value)
                {
                    this._useIntegratedAuthentication = value;
                    this.RaisePropertyChangedEvent("UseIntegratedAuthentication");
                }
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName != value)
                {
                    this._userName = value;
                    this.RaisePropertyChangedEvent("UserName");
                }
            }
        }
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    this._password = value;
                    this.RaisePropertyChangedEvent("Password");
                }
            }
        }
    }
}
