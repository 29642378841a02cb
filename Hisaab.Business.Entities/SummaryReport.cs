/*
 * Six settable decimal figures with no logic; nothing here computes the percentage fields or
 * checks their range.
 */
namespace Hisaab.Business.Entities
{
    public class SummaryReport
    {
        public decimal Income { get; set; }
        public decimal Expanse { get; set; }
        public decimal TotalWorth { get; set; }
        public decimal ExpectedSaving { get; set; }
        public decimal PercentIncomeChange { get; set; }
        public decimal PercentExpanseChange { get; set; }
    }
}
