/*
 * Maps a Banks value to a new parser for that bank's statement CSV, so callers choose a parser by
 * bank alone.
 */
using System;
using Hisaab.Client.Common;

namespace Hisaab.Business.Parser
{
    public static class BankDataImporterFactory
    {
        public static IBankDataParser CreateParser(Banks bank)
        {
            switch (bank)
            {
                case Banks.Natwest:
                    return new NatwestDataParser();
                case Banks.Barclays:
                    return new BarclaysDataParser();
                case Banks.Hsbc:
                    return new HsbcDataParser();
                case Banks.Lloyds:
                    return new LloydsDataParser();
                case Banks.Rbs:
                    return new RbsDataParser();
                default:
                    // Any Banks value without a case here, such as an undefined cast integer,
                    // fails at once instead of returning null.
                    throw new ArgumentOutOfRangeException("bank");
            }
        }
    }
}
