/*
 * Declares the contract for reading a bank's CSV export into transactions.
 */
using System.Collections.Generic;
using Hisaab.Business.Entities;

namespace Hisaab.Business.Parser
{
    public interface IBankDataParser
    {
        IEnumerable<Transaction> ImportCsv(string fileName);
    }
}
