using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;

namespace Hisaab.Data.Entities
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class HisaabDataModel : ObjectContext
    {
        public const string ConnectionString = "name=HisaabDataModel";
        public const string ContainerName = "HisaabDataModel";

        #region Constructors
    
        /// <summary>
        /// Initializes a new HisaabDataModel object using the connection string found in the 'HisaabDataModel' section of the application configuration file.
        /// </summary>
        public HisaabDataModel() : base(ConnectionString, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initializes a new HisaabDataModel object.
        /// </summary>
        public HisaabDataModel(string connectionString) : base(connectionString, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new HisaabDataModel object.
        /// </summary>
        public HisaabDataModel(EntityConnection connection) : base(connection, ContainerName)
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Account> Accounts
        {
            get  { return _accounts  ?? (_accounts = CreateObjectSet<Account>("Accounts")); }
        }
        private ObjectSet<Account> _accounts;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<AccountType> AccountTypes
        {
            get  { return _accountTypes  ?? (_accountTypes = CreateObjectSet<AccountType>("AccountTypes")); }
        }
        private ObjectSet<AccountType> _accountTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Tag> Tags
        {
            get  { return _tags  ?? (_tags = CreateObjectSet<Tag>("Tags")); }
        }
        private ObjectSet<Tag> _tags;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Target> Targets
        {
            get  { return _targets  ?? (_targets = CreateObjectSet<Target>("Targets")); }
        }
        private ObjectSet<Target> _targets;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<TargetType> TargetTypes
        {
            get  { return _targetTypes  ?? (_targetTypes = CreateObjectSet<TargetType>("TargetTypes")); }
        }
        private ObjectSet<TargetType> _targetTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Transaction> Transactions
        {
            get  { return _transactions  ?? (_transactions = CreateObjectSet<Transaction>("Transactions")); }
        }
        private ObjectSet<Transaction> _transactions;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<User> Users
        {
            get  { return _users  ?? (_users = CreateObjectSet<User>("Users")); }
        }
        private ObjectSet<User> _users;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<VehicleTransaction> VehicleTransactions
        {
            get  { return _vehicleTransactions  ?? (_vehicleTransactions = CreateObjectSet<VehicleTransaction>("VehicleTransactions")); }
        }
        private ObjectSet<VehicleTransaction> _vehicleTransactions;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Vehicle> Vehicles
        {
            get  { return _vehicles  ?? (_vehicles = CreateObjectSet<Vehicle>("Vehicles")); }
        }
        private ObjectSet<Vehicle> _vehicles;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Bill> Bills
        {
            get  { return _bills  ?? (_bills = CreateObjectSet<Bill>("Bills")); }
        }
        private ObjectSet<Bill> _bills;

        #endregion

    }

    #endregion

}
