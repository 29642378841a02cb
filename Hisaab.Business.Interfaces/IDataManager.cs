/*
 * Declares file import and export of a user's data, each taking a password, plus reading one
 * bank's file into transactions.
 */
using System.Collections.Generic;
using Hisaab.Business.Entities;
using Hisaab.Client.Common;

namespace Hisaab.Business.Interfaces
{
    public interface IDataManager
    {
        void ImportData(string importFileName, int userId, string password);

        void ExportData(string exportFileName, int userId, string password);

        IEnumerable<Transaction> ImportBankData(string fileName, Banks bank);
    }
}
