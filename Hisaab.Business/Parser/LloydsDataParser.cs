using System;
using System.Collections.Generic;
using System.Linq;

namespace Hisaab.Business.Parser
{
    /// <summary>
    /// Parses downloaded CSV file from Lloyds Bank.
    /// </summary>
    public class LloydsDataParser : IBankDataParser
    {
        #region IBankDataParser Impl

        /// <summary>
        /// Every call throws NotSupportedException and never reads fileName, so callers must handle
        /// that.
        /// </summary>
        public IEnumerable<Entities.Transaction> ImportCsv(string fileName)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
