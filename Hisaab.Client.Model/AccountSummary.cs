/*
 * Summary figures for an account, a transaction count, an ending balance and chart points, exposed
 * with change notification for binding.
 */
using System.Collections.Generic;

namespace Hisaab.Client.Model
{
    public class AccountSummary : ModelBase
    {
        private int _transactionCount;
        private decimal _endingBalance;
        /// <summary>
        /// Each pair holds a string label and a decimal value.
        /// </summary>
        private KeyValuePair<string, decimal>[] _chartData;

        public int TransactionCount
        {
            get
            {
                return _transactionCount;
            }
            set
            {
                if (_transactionCount != value)
                {
                    _transactionCount = value;
                    RaisePropertyChangedEvent("TransactionCount");
                }
            }
        }

        public decimal EndingBalance
        {
            get
            {
                return _endingBalance;
            }
            set
            {
                if (_endingBalance != value)
                {
                    _endingBalance = value;
                    RaisePropertyChangedEvent("EndingBalance");
                }
            }
        }

        public KeyValuePair<string, decimal>[] ChartData
        {
            get { return _chartData; }
            set
            {
                // Arrays compare by reference, so assigning a new array with equal contents raises
                // ChartData, while editing elements of the current array in place raises nothing.
                if (_chartData != value)
                {
                    _chartData = value;
                    RaisePropertyChangedEvent("ChartData");
                }
            }
        }
    }
}
