using System;

namespace Hisaab.Business.Entities
{
    /// <summary>
    /// A saving or spending target, optionally tied to a tag or an account.
    /// </summary>
    public class Target
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int? TagId { get; set; }
        public int? AccountId { get; set; }
        public decimal Amount { get; set; }
        public int TargetType { get; set; }
        public DateTime TargetDate { get; set; }
    }
}
