using System;

namespace Hisaab.Business.Entities
{
    /// <summary>
    /// An account of a user. Serializable, as backups copy it.
    /// </summary>
    [Serializable]
    public class Account
    {
        public int AccountId { get; set; }
        public string Name { get; set; }
        public int AccountType { get; set; }
        public string AccountNumber { get; set; }
        public int UserId { get; set; }
        public decimal InitialBalance { get; set; }
        public DateTime InitialBalanceDate { get; set; }
    }
}
