/*
 * Transaction record with an enum type, a tag sequence and fields for a linked account, date and
 * optional related id.
 */
using System;
using System.Collections.Generic;

namespace Hisaab.Business.Entities
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers persist instances; whatever object Tags
    /// holds must itself be serializable then.
    /// </summary>
    [Serializable]
    public class Transaction
    {
        public int Account { get; set; }
        public int TransactionId { get; set; }
        public string Title { get; set; }
        public decimal Amount { get; set; }
        public string Details { get; set; }
        public TransactionTypes TransactionType { get; set; }
        public DateTime Date { get; set; }
        public IEnumerable<Tag> Tags { get; set; }
        public bool IsTransferTransaction { get; set; }
        public int LinkedTransactionAccount { get; set; }
        public DateTime LinkedTransactionDate { get; set; }
        public int? RelatedTransactionId { get; set; }
    }
}
