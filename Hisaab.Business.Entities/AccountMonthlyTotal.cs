/*
 * Plain data record pairing a month date with two decimal totals.
 */
using System;

namespace Hisaab.Business.Entities
{
    public class AccountMonthlyTotal
    {
        public DateTime Month { get; set; }
        public decimal MonthlyTotal { get; set; }
        public decimal CumulativeTotal { get; set; }
    }
}
