/*
 * A summary of income, expense, total worth, expected saving and percentage changes for display.
 * Unlike most models here, every setter raises PropertyChanged unconditionally, so assigning the
 * same value again still notifies listeners.
 */
namespace Hisaab.Client.Model
{
    public class SummaryReport : ModelBase
    {
        private decimal _income;
        private decimal _expanse;
        private decimal _totalWorth;
        private decimal _expectedSaving;
        /// <summary>
        /// Stored as given; this class derives none of its figures from the others, so the caller
        /// computes the percentages and the saving.
        /// </summary>
        private decimal _percentIncomeChange;
        private decimal _percentExpanseChange;

        public decimal Income
        {
            get { return _income; }
            // No equality check: setting Income to its current value, e.g. 100 to 100, still
            // raises the event.
            set { _income = value;
            RaisePropertyChangedEvent("Income");
            }
        }
        public decimal Expanse
        {
            get { return _expanse; }
            set
            {
                _expanse = value;
                RaisePropertyChangedEvent("Expanse");
            }
        }
        public decimal TotalWorth
        {
            get { return _totalWorth; }
            set
            {
                _totalWorth = value;
                RaisePropertyChangedEvent("TotalWorth");
            }
        }
        public decimal ExpectedSaving
        {
            get { return _expectedSaving; }
            set
            {
                _expectedSaving = value;
                RaisePropertyChangedEvent("ExpectedSaving");
            }
        }
        public decimal PercentIncomeChange 
        {
            get { return _percentIncomeChange; }
            set
            {
                _percentIncomeChange = value;
                RaisePropertyChangedEvent("PercentIncomeChange");
            }
        }
        public decimal PercentExpanseChange
        {
            get { return _percentExpanseChange; }
            set
            {
                _percentExpanseChange = value;
                RaisePropertyChangedEvent("PercentExpanseChange");
            }
        }
    }
}
