using System;

namespace Hisaab.Business.Entities
{
    /// <summary>
    /// The dates, kinds and order of a filtered transaction list.
    /// </summary>
    public class TransactionFilter
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public SortByType SortBy { get; set; }
        public OrderByType OrderBy { get; set; }
        public bool IncludeExpanse { get; set; }
        public bool IncludeIncome { get; set; }
    }
}
