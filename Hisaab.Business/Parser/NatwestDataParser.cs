/*
 * Reads a NatWest statement CSV into transactions and resolves each row's account number to a
 * stored account id. ImportCsv copies the file to a temp file with edge commas stripped, reads it
 * with LINQtoCSV using its first line as column names, maps each NatwestDataItem to a Transaction
 * and deletes the temp file. The account repository, injected or taken from the service locator,
 * is queried once per row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Hisaab.Business.Entities;
using Hisaab.Data.Interfaces;
using LINQtoCSV;
using CommonServiceLocator;

namespace Hisaab.Business.Parser
{
    public class NatwestDataParser : IBankDataParser
    {
        private readonly IAccountRepository _accountRepository;

        public NatwestDataParser() : this(ServiceLocator.Current.GetInstance<IAccountRepository>())
        {
        }

        public NatwestDataParser(IAccountRepository accountRepository)
        {
            // A null repository is rejected here, since every imported row needs it for the
            // account lookup.
            Contract.Requires<ArgumentNullException>(accountRepository != null);
            _accountRepository = accountRepository;
        }

        public IEnumerable<Transaction> ImportCsv(string fileName)
        {
            var cc = new CsvContext();

            var tempFileName = PreProcessFile(fileName);

            var transactions = cc.Read<NatwestDataItem>(tempFileName,
                                                        new CsvFileDescription {SeparatorChar = ',', FirstLineHasColumnNames = true});
            // A negative Value (money out) becomes an Expanse and a non-negative one an Income, and
            // Amount is always stored unsigned; for example -12.50 is saved as Expanse 12.50.
            var result = transactions
                .Select(dataItem => new Transaction
                {
                    Date = dataItem.Date,
                    Amount = Math.Abs(dataItem.Value),
                    TransactionType = dataItem.Value < 0 ? TransactionTypes.Expanse : TransactionTypes.Income,
                    Title = dataItem.Description,
                    Account = GetAccountIdFromAccountNumber(dataItem.AccountNumber)
                })
                .ToList();
            // The rows were already materialised by ToList, so deleting the temp file here does
            // not affect the result.
            File.Delete(tempFileName);

            return result.ToList();
        }

        private string PreProcessFile(string fileName)
        {
            var tempFile = Path.GetTempFileName();
            using (var writer = new StreamWriter(tempFile))
            {
                foreach (var line in File.ReadAllLines(fileName))
                {
                    // Trim(',') removes commas only at the start and end of a line, so a row
                    // ending in ',' no longer yields an empty extra column, while commas inside
                    // the line are kept.
                    writer.WriteLine(line.Trim(','));
                }
                writer.Flush();
            }

            return tempFile;
        }

        private int GetAccountIdFromAccountNumber(string accountNumber)
        {
            // The number must contain '-', or indexing [1] throws. The part between the first and
            // any second '-' is used, trimmed, so '12-3456' gives '3456'.
            var accountNum = accountNumber.Split('-')[1].Trim();
            var account = _accountRepository.Query(new Data.Entities.Account {AccountNumber = accountNum}).FirstOrDefault();
            if(account == null)
            {
                // An unknown account number yields id 0 instead of failing the import.
                return 0;
            }
            return account.Id;
        }

        public class NatwestDataItem
        {
            [CsvColumn(Name = "Date",FieldIndex = 0)]
            public DateTime Date { get; set; }
            [CsvColumn(Name = "Type", FieldIndex = 1)]
            public string Type { get; set; }
            [CsvColumn(Name = "Description", FieldIndex = 2)]
            public string Description { get; set; }
            [CsvColumn(Name = "Value", FieldIndex = 3)]
            public decimal Value { get; set; }
            [CsvColumn(Name = "Balance", FieldIndex = 4)]
            public string Balance { get; set; }
            [CsvColumn(Name = "Account Name", FieldIndex = 5)]
            public string AccountName { get; set; }
            [CsvColumn(Name = "Account Number", FieldIndex = 6)]
            public string AccountNumber { get; set; }
        }
    }
}
