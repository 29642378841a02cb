/*
 * Holds an id, name and amount; due date, recurring and paid flags, frequency and expiry date are
 * nullable and may be absent.
 */
using System;

namespace Hisaab.Business.Entities
{
    public class Bill
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal Amount { get; set; }
        public DateTime? DueDate { get; set; }
        public bool? Recurring { get; set; }
        public bool? Paid { get; set; }
        public int? RecurringFequency { get; set; }
        public DateTime? ExpiryDate { get; set; }
    }
}
