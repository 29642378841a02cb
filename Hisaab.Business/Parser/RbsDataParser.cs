/*
 * Provides a class fulfilling the IBankDataParser contract, usable wherever a bank CSV importer is
 * expected.
 */
using System;
using System.Collections.Generic;
using Hisaab.Business.Entities;

namespace Hisaab.Business.Parser
{
    public class RbsDataParser:IBankDataParser
    {
        public IEnumerable<Transaction> ImportCsv(string fileName)
        {
            throw new NotImplementedException();
        }
    }
}
