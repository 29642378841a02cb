/*
 * Reads an HSBC statement CSV into transactions in three steps. PreProcessFile writes a normalised
 * copy with a header row to a temp file, LINQtoCSV maps each row onto HsbcDataItem, and each item
 * becomes a Transaction. The temp file lives only for the duration of ImportCsv and is deleted
 * once the rows are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Hisaab.Business.Entities;
using LINQtoCSV;

namespace Hisaab.Business.Parser
{
    /// <summary>
    /// Converts an HSBC statement CSV, which has no header row, into transactions. The sign of an
    /// amount sets its type, and the amount is stored unsigned.
    /// </summary>
    public class HsbcDataParser : IBankDataParser
    {
        public IEnumerable<Transaction> ImportCsv(string fileName)
        {
            var cc = new CsvContext();

            var tempFileName = PreProcessFile(fileName);

            var transactions = cc.Read<HsbcDataItem>(tempFileName,
                                                     new CsvFileDescription {SeparatorChar = ','});
            // ToList reads every row while the temp file still exists, which is why File.Delete
            // comes after it.
            var result = transactions
                .Select(dataItem => new Transaction {Date = dataItem.Date, Title = dataItem.Title, Amount = Math.Abs(dataItem.Value),
                    TransactionType = dataItem.Value < 0 ? TransactionTypes.Expanse : TransactionTypes.Income})
                .ToList();
            File.Delete(tempFileName);

            return result.ToList();
        }

        private string PreProcessFile(string fileName)
        {
            var tempFile = Path.GetTempFileName();
            using (var writer = new StreamWriter(tempFile))
            {
                // The header names match the CsvColumn names on HsbcDataItem.
                writer.WriteLine("Date,Description,Amount");
                foreach (var line in File.ReadAllLines(fileName))
                {
                    var parts = line.Split(',');
                    // A row with more than three fields has a comma in its description. Fields 1
                    // and 2 are joined without one, so '01/02/2020,SHOP,LONDON,-12.50' becomes
                    // '01/02/2020,SHOPLONDON, -12.50', and any fields past index 3 are dropped.
                    if (parts.Length > 3)
                    {
                        writer.Write(parts[0] + ",");
                        writer.Write(parts[1]);
                        writer.Write(parts[2] + ", ");
                        writer.WriteLine(parts[3]);
                    }
                    else
                    {
                        writer.WriteLine(line);
                    }
                }
                writer.Flush();
            }

            return tempFile;
        }

        public class HsbcDataItem
        {
            [CsvColumn(Name = "Date", FieldIndex = 0)]
            public DateTime Date { get; set; }
            [CsvColumn(Name = "Description", FieldIndex = 1)]
            public string Title { get; set; }
            [CsvColumn(Name = "Amount", FieldIndex = 2)]
            public decimal Value { get; set; }
        }
    }
}
