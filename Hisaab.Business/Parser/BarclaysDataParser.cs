/*
 * Reads a comma-separated bank export into business Transaction objects. ImportCsv lets LINQtoCSV
 * bind each line to a BarclaysDataItem. It then converts each item, splitting the signed amount
 * into a positive amount and a transaction type. Each row's account text is resolved to a stored
 * account id through the account repository, with one lookup per row during the conversion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Hisaab.Business.Entities;
using LINQtoCSV;
using Hisaab.Data.Interfaces;
using CommonServiceLocator;

namespace Hisaab.Business.Parser
{
    public class BarclaysDataParser : IBankDataParser
    {
        private readonly IAccountRepository _accountRepository;

        public BarclaysDataParser()
            : this(ServiceLocator.Current.GetInstance<IAccountRepository>())
        {
        }

        public BarclaysDataParser(IAccountRepository accountRepository)
        {
            Contract.Requires<ArgumentNullException>(accountRepository != null, "accountRepository != null");

            _accountRepository = accountRepository;
        }

        public IEnumerable<Transaction> ImportCsv(string fileName)
        {
            var context = new CsvContext();
            // The first line is read as column headers, and the read is lazy, so the file is
            // parsed only when the ToList below enumerates it.
            var data = context.Read<BarclaysDataItem>(fileName, new CsvFileDescription
            {
                SeparatorChar = ',',
                FirstLineHasColumnNames = true,
            });

            var transactions = data.Select(dataItem => new Transaction
            {
                Date = dataItem.Date,
                Amount = Math.Abs(dataItem.Amount),
                TransactionType = dataItem.Amount < 0 ? TransactionTypes.Expanse : TransactionTypes.Income,
                Title = dataItem.Memo,
                Account = GetAccountIdFromAccountNumber(dataItem.Account)
            }).ToList();

            return transactions.ToList();
        }

        private int GetAccountIdFromAccountNumber(string accountNumber)
        {
            // Keeps the second space-separated token, so an Account value "X Y" yields "Y"; a
            // value with no space throws IndexOutOfRangeException, which propagates out of
            // ImportCsv.
            var actualAccountNumber = accountNumber.Split(' ')[1].Trim();

            var account = _accountRepository.Query(new Data.Entities.Account { AccountNumber = actualAccountNumber }).FirstOrDefault();

            if (account == null)
            {
                // An unmatched account number maps to 0 instead of failing, so such rows are still
                // returned.
                return 0;
            }

            return account.Id;
        }

        public class BarclaysDataItem
        {
            /// <summary>
            /// FieldIndex sets the column order, and Name is matched against the header line that
            /// ImportCsv reads.
            /// </summary>
            [CsvColumn(Name = "Number", FieldIndex = 0)]
            public string Number { get; set; }

            [CsvColumn(Name = "Date", FieldIndex = 1)]
            public DateTime Date { get; set; }

            [CsvColumn(Name = "Account", FieldIndex = 2)]
            public string Account { get; set; }

            [CsvColumn(Name = "Amount", FieldIndex = 3)]
            public decimal Amount { get; set; }

            [CsvColumn(Name = "Subcategory", FieldIndex = 4)]
            public string Subcategory { get; set; }

            [CsvColumn(Name = "Memo", FieldIndex = 5)]
            public string Memo { get; set; }
        }
    }
}
