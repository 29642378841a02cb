/*
 * Holds a count, an ending balance and string-labelled decimal chart points, which the constructor
 * seeds with five fixed entries.
 */
using System;
using System.Collections.Generic;

namespace Hisaab.Business.Entities
{
    public class AccountSummary
    {
        public AccountSummary()
        {
            // Labels are DateTime.Now plus 0 to 4 months as culture-formatted strings; values are
            // 100, 130, 150, 125, 155.
            ChartData = new KeyValuePair<string, decimal>[]{
                new KeyValuePair<string, decimal>(DateTime.Now.ToString(), 100),
                new KeyValuePair<string, decimal>(DateTime.Now.AddMonths(1).ToString(), 130), 
                new KeyValuePair<string, decimal>(DateTime.Now.AddMonths(2).ToString(), 150), 
                new KeyValuePair<string, decimal>(DateTime.Now.AddMonths(3).ToString(), 125),
                new KeyValuePair<string, decimal>(DateTime.Now.AddMonths(4).ToString(), 155)};
        }
        public int TransactionCount { get; set; }
        public decimal EndingBalance { get; set; }
        public KeyValuePair<string,decimal>[] ChartData { get; set; }
    }
}
