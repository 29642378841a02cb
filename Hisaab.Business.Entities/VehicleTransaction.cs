/*
 * Links a vehicle, account and transaction by integer ids; Fill, Oil, Service, Tires and Fuel are
 * nullable decimals, whereas Milage is a plain int defaulting to zero.
 */
using System;

namespace Hisaab.Business.Entities
{
    public class VehicleTransaction
    {
        public int Id { get; set; }

        public int Milage { get; set; }

        public string Notes { get; set; }

        public decimal? Fill { get; set; }

        public decimal? Oil { get; set; }

        public decimal? Service { get; set; }

        public int TransactionId { get; set; }

        public decimal? Tires { get; set; }

        public int VehicleId { get; set; }

        public decimal? Fuel { get; set; }

        public int Account { get; set; }

        public DateTime Date { get; set; }
    }
}
