using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Hisaab.Business.Entities;
using Hisaab.Business.Interfaces;
using CommonServiceLocator;
using Hisaab.Common;
using LINQtoCSV;
using Hisaab.Business.Parser;
using Hisaab.Client.Common;
using System.Diagnostics.Contracts;
using System.IO;
using System.Security.Cryptography;
using Hisaab.Common.Wrappers;

namespace Hisaab.Business
{
    /// <summary>
    /// Manager class for data import/export.
    /// </summary>
    public class DataManager : IDataManager
    {

        #region Variables

        private readonly IAccountManager _accountManager;
        private readonly ITransactionManager _transactionManager;
        private readonly ITagManager _tagManager;

        private readonly IFileWrapper _fileWrapper;

        #endregion

        #region Ctors

        /// <summary>
        /// Default ctor.
        /// </summary>
        public DataManager()
            : this(
                ServiceLocator.Current.GetInstance<IAccountManager>(),
                ServiceLocator.Current.GetInstance<ITransactionManager>(),
                ServiceLocator.Current.GetInstance<ITagManager>(),
                ServiceLocator.Current.GetInstance<IFileWrapper>()
            )
        {
        }

        /// <summary>
        /// Parameterized ctor.
        /// </summary>
        /// <param name="accountManager"></param>
        /// <param name="transactionManager"></param>
        /// <param name="tagManager"></param>
        /// <param name="fileWrapper"></param>
        public DataManager(IAccountManager accountManager, ITransactionManager transactionManager, ITagManager tagManager, IFileWrapper fileWrapper)
        {
            // Preconditions
            Contract.Requires<ArgumentNullException>(accountManager != null, "accountManager != null");
            Contract.Requires<ArgumentNullException>(transactionManager != null, "transactionManager != null");
            Contract.Requires<ArgumentNullException>(tagManager != null, "tagManager != null");
            Contract.Requires<ArgumentNullException>(fileWrapper != null, "fileWrapper != null");

            _accountManager = accountManager;
            _transactionManager = transactionManager;
            _tagManager = tagManager;

            _fileWrapper = fileWrapper;
        }

        #endregion

        #region IDataManager Impl

        public void ImportData(string importFileName, int userId, string password)
        {
            var importData = ReadImportFile(importFileName, password);
            if (importData != null)
            {
                // The old data comes back if the import fails part way.
                using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required,
                                                                            System.Transactions.TransactionManager.MaximumTimeout))
                {
                    EraseExistingData(userId);

                    InsertImportedData(importData, userId);
                    scope.Complete();
                }
            }
        }

        public void ExportData(string exportFileName, int userId, string password)
        {
            if (string.IsNullOrWhiteSpace(exportFileName))
            {
                throw new ArgumentNullException("exportFileName");
            }

            var exportData = ExportToBackupData(userId);

            WriteExportFile(exportFileName, exportData, password);
        }

        public IEnumerable<Transaction> ImportBankData(string fileName, Banks bank)
        {
            IBankDataParser parser = BankDataImporterFactory.CreateParser(bank);
            return parser.ImportCsv(fileName);
        }

        #endregion

        #region Shared Func

        public DataManager.BackupData ExportToBackupData(int userId)
        {
            var exportData = new BackupData();

            foreach (var tag in _tagManager.List(new Entities.Tag {UserId = userId}, null, null))
            {
                exportData.Tags.Add(tag);
            }

            // Export Accounts
            foreach (var acc in _accountManager.List(new Entities.Account {UserId = userId}, null, null))
            {
                var account = new AccountEx(acc);

                // Export transactions in each account
                foreach (var transaction in _transactionManager.List(new Transaction {Account = acc.AccountId}, null, null))
                {
                    account.Transactions.Add(transaction);
                }

                exportData.Accounts.Add(account);
            }

            return exportData;
        }

        #endregion


        #region Data Export/Import

        [Serializable]
        public class BackupData
        {

            #region Properties

            /// <summary>
            /// Gets collection of Accounts for export.
            /// </summary>
            public ICollection<Account> Accounts { get; private set; }

            /// <summary>
            /// Gets collection of Tags for export.
            /// </summary>
            public ICollection<Tag> Tags { get; private set; }
            
            #endregion
        
            #region Ctors

            /// <summary>
            /// Default ctor.
            /// </summary>
            public BackupData()
            {
                Accounts = new List<Account>();
                Tags = new List<Tag>();
            }

            #endregion
        }

        [Serializable]
        private class AccountEx : Account
        {

            #region Properties

            /// <summary>
            /// Gets collection of Transactions.
            /// </summary>
            public ICollection<Transaction> Transactions { get; private set; } 
            
            #endregion


            #region Ctors

            /// <summary>
            /// Copies the id, type, name and number of the given account.
            /// </summary>
            /// <param name="account"></param>
            public AccountEx(Account account)
            {
                this.AccountId = account.AccountId;
                this.AccountType = account.AccountType;
                this.Name = account.Name;
                this.AccountNumber = account.AccountNumber;

                Transactions = new List<Transaction>();
            } 
            #endregion
        };

        /// <summary>
        /// Binds the type names in a backup file to the types that a backup is made of, and refuses
        /// any other type, so that a changed file can build nothing else.
        /// </summary>
        private class BackupBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The serializer writes "0" for the core library, where the generic lists live.
                var type = Type.GetType(assemblyName == "0" ? typeName : typeName + ", " + assemblyName, true);
                if (!IsBackupType(type))
                {
                    throw new SerializationException("A backup does not hold " + typeName);
                }
                return type;
            }

            private static bool IsBackupType(Type type)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return IsBackupType(type.GetGenericArguments()[0]);
                }
                return type == typeof(BackupData) || type == typeof(AccountEx) || type.Assembly == typeof(Account).Assembly;
            }
        }

        /// <summary>
        /// Exports data to given file.
        /// </summary>
        /// <param name="exportFileName"></param>
        /// <param name="exportData"></param>
        /// <param name="password"></param>
        public void WriteExportFile(string exportFileName, BackupData exportData, string password)
        {
            if (_fileWrapper.Exists(exportFileName))
            {
                _fileWrapper.Delete(exportFileName);
            }

            using (var fs = _fileWrapper.OpenWrite(exportFileName))
            {
                // The file starts with a new salt; the rest is encrypted with a key made from it and
                // the password.
                var salt = new byte[16];
                using (var random = new RNGCryptoServiceProvider())
                {
                    random.GetBytes(salt);
                }
                fs.Write(salt, 0, salt.Length);

                using (var algorithm = CreateAlgorithm(password, salt))
                using (var cs = new CryptoStream(fs, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // Create a serializer and use it to serialize the data to the stream.
                    NetDataContractSerializer formatter = new NetDataContractSerializer();
                    formatter.Serialize(cs, exportData);
                }
            }
        }

        /// <summary>
        /// Read and import data from given file.
        /// </summary>
        /// <param name="importFileName"></param>
        /// <param name="password"></param>
        public BackupData ReadImportFile(string importFileName, string password)
        {
            BackupData importData;

            using (var fs = _fileWrapper.OpenRead(importFileName))
            {
                var salt = new byte[16];
                fs.Read(salt, 0, salt.Length);

                // Decrypt the whole file first, so that another password fails here.
                var data = new MemoryStream();
                using (var algorithm = CreateAlgorithm(password, salt))
                using (var cs = new CryptoStream(fs, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    cs.CopyTo(data);
                }
                data.Position = 0;

                // Read and deserialize contents from file, letting it name only the backup's own types.
                var formatter = new NetDataContractSerializer { Binder = new BackupBinder() };
                importData = (BackupData) formatter.Deserialize(data);
            }
            return importData;
        }

        /// <summary>
        /// Creates the cipher whose key and IV are derived from the password and salt.
        /// </summary>
        /// <param name="password"></param>
        /// <param name="salt"></param>
        private static SymmetricAlgorithm CreateAlgorithm(string password, byte[] salt)
        {
            using (var key = new Rfc2898DeriveBytes(password ?? string.Empty, salt, 10000))
            {
                var algorithm = Aes.Create();
                algorithm.Key = key.GetBytes(32);
                algorithm.IV = key.GetBytes(16);
                return algorithm;
            }
        }

        /// <summary>
        /// Method to save imported snapshot.
        /// </summary>
        /// <param name="importData"></param>
        /// <param name="userId"> </param>
        private void InsertImportedData(BackupData importData, int userId)
        {
            var tagsMap = new Dictionary<int, int>();
            var accountsMap = new Dictionary<int, int>();
            var transactionsMap = new Dictionary<int, int>();
            var relatedTransactionsMap = new Dictionary<int, int>();


            // Insert all tags first.
            foreach (var tag in importData.Tags)
            {
                var originalTagId = tag.TagId;
                tag.TagId = 0;

                // planning for future versions when more than 1 user can be used on same machine.
                tag.UserId = userId;

                var newTagId = _tagManager.Add(tag);

                tagsMap.Add(originalTagId, newTagId);
            }

            // Insert Accounts.
            foreach (AccountEx account in importData.Accounts)
            {
                // Insert account.
                var originalAccountId = account.AccountId;
                account.AccountId = 0;

                // planning for future versions when more than 1 user can be used on same machine.
                account.UserId = userId;

                var newAccountId = _accountManager.Add(account);

                accountsMap.Add(originalAccountId, newAccountId);

                foreach (Transaction transaction in account.Transactions)
                {
                    // Insert transaction.
                    var originalTransactionId = transaction.TransactionId;

                    transaction.TransactionId = 0;

                    // Set new accountId
                    transaction.Account = newAccountId;
                    transaction.IsTransferTransaction = false;

                    if (transaction.RelatedTransactionId.HasValue &&
                        transaction.RelatedTransactionId.Value > 0)
                    {
                        relatedTransactionsMap.Add(originalTransactionId, transaction.RelatedTransactionId.Value);
                    }

                    // Map tag
                    foreach (var tag in transaction.Tags)
                    {
                        tag.TagId = tagsMap[tag.TagId];
                    }

                    var newTransactionId = _transactionManager.Add(transaction);

                    transactionsMap.Add(originalTransactionId, newTransactionId);
                }
            }

            // Map relations
            foreach (var related in relatedTransactionsMap)
            {
                _transactionManager.RelateTransactions(transactionsMap[related.Key], transactionsMap[related.Value]);
            }
        }

        private void EraseExistingData(int userId)
        {
            // Delete Accounts and transactions.
            foreach (var account in _accountManager.List(new Entities.Account { UserId = userId }, null, null))
            {
                // Delete just the account.
                _accountManager.Delete(account);
            }

            // Delete Tags
            foreach (var tag in _tagManager.List(new Entities.Tag { UserId = userId }, null, null))
            {
                _tagManager.Delete(tag);
            }
        }

        #endregion Data Export/Import

    }
}
