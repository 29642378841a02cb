/*
 * One month's entry in an account history: the month, that month's total and a running total, each
 * raising PropertyChanged only when the new value differs.
 */
using System;

namespace Hisaab.Client.Model
{
    public class AccountMonthlyTotal : ModelBase
    {
        private DateTime _month;
        private decimal _monthlyTotal;
        /// <summary>
        /// Stored as given; nothing here sums MonthlyTotal values into it, so the caller must keep
        /// it consistent.
        /// </summary>
        private decimal _cumulativeTotal;

        public DateTime Month
        {
            get
            {
                return _month;
            }
            set
            {
                if (_month != value)
                {
                    this._month = value;
                    this.RaisePropertyChangedEvent("Month");
                }
            }
        }

        public decimal MonthlyTotal
        {
            get
            {
                return _monthlyTotal;
            }
            set
            {
                // Decimal equality ignores scale, so changing 5.0m to 5.00m counts as unchanged
                // and raises nothing.
                if (_monthlyTotal != value)
                {
                    this._monthlyTotal = value;
                    this.RaisePropertyChangedEvent("MonthlyTotal");
                }
            }
        }

        public decimal CumulativeTotal
        {
            get
            {
                return _cumulativeTotal;
            }
            set
            {
                if (_cumulativeTotal != value)
                {
                    _cumulativeTotal = value;
                    this.RaisePropertyChangedEvent("CumulativeTotal");
                }
            }
        }
    }
}
