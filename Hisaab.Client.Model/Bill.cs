/*
 * Defines a bill model and the list of recurrence frequencies it uses. Each Bill property setter
 * notifies listeners through ModelBase, raising a changing event before the field is written and a
 * changed event after it. The string indexer checks one named property at a time and returns a
 * message, or null when that property is valid. It also stores that result for the Error property,
 * so Error only changes when the indexer is queried.
 */
using System;
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    /// <summary>
    /// Description attributes carry the display text; BiWeekly and Fortnightly are separate values.
    /// </summary>
    public enum RecurringFrequencyTypes
    {
        /// <summary>
        /// Values are explicit from 0 to 5, and Once is 0, so an unset RecurringFrequencyTypes
        /// field reads as Once.
        /// </summary>
        [Description("Once")]
        Once = 0,


        [Description("Weekly")]
        Weekly = 1,


        [Description("BiWeekly")]
        BiWeekly = 2,

        [Description("Fortnightly")]
        Fortnightly = 3,

        [Description("Monthly")]
        Monthly = 4,


        [Description("Yearly")]
        Yearly = 5,
    }

    /// <summary>
    /// Bill with an optional due date and expiry; Amount raises only on a real change, the other
    /// setters on every assignment.
    /// </summary>
    public class Bill : ModelBase, IDataErrorInfo
    {
        private int _id;
        private DateTime? _dueDate;
        private string _name;
        private decimal _amount;
        private bool _recurring;
        /// <summary>
        /// Starts as Once because that is the enum's zero value; the Recurring flag does not reset
        /// or check it.
        /// </summary>
        private RecurringFrequencyTypes _recurringFequency;
        private bool _paid;
        private DateTime? _expiryDate;
        /// <summary>
        /// Stays null until the indexer is first queried, since Error has no setter and only the
        /// indexer writes it.
        /// </summary>
        private string _error;
        public int Id
        {
            get { return _id; }
            set 
            {
                // Firing the changing event before the assignment lets handlers read the old Id,
                // and the changed event after it lets them read the new one.
                RaisePropertyChangingEvent("Id");
                _id = value;
                RaisePropertyChangedEvent("Id");
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                RaisePropertyChangingEvent("Name");
                _name = value;
                RaisePropertyChangedEvent("Name");
            }
        }

        public decimal Amount
        {
            get { return _amount; }
            set
            {
                // Decimal equality compares numeric value, so changing 1.0m to 1.00m counts as no
                // change and raises neither event.
                if (_amount != value)
                {
                    RaisePropertyChangingEvent("Amount");
                    _amount = value;
                    RaisePropertyChangedEvent("Amount");
                }
            }
        }

        public DateTime? DueDate
        {
            get { return _dueDate; }
            set
            {
                RaisePropertyChangingEvent("DueDate");
                _dueDate = value;
                RaisePropertyChangedEvent("DueDate");
            }
        }

        public bool Recurring
        {
            get { return _recurring; }
            set
            {
                RaisePropertyChangingEvent("Recurring");
                _recurring = value;
                RaisePropertyChangedEvent("Recurring");
            }
        }

        public bool Paid
        {
            get { return _paid; }
            set
            {
                RaisePropertyChangingEvent("Paid");
                _paid = value;
                RaisePropertyChangedEvent("Paid");
            }
        }

        public RecurringFrequencyTypes RecurringFequency
        {
            get { return _recurringFequency; }
            set
            {
                this.RaisePropertyChangingEvent("RecurringFequency");
                this._recurringFequency = value;
                this.RaisePropertyChangedEvent("RecurringFequency");
            }
        }
        public DateTime? ExpiryDate
        {
            get { return _expiryDate; }
            set
            {
                RaisePropertyChangingEvent("ExpiryDate");
                _expiryDate = value;
                RaisePropertyChangedEvent("ExpiryDate");
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Returns null after a query on a valid or unknown column.
        /// </summary>
        public string Error
        {
            get
            {
                return _error;
            }
        }

        /// <summary>
        /// Error keeps the message from the last column asked for, so asking about a valid column
        /// clears it.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string message = null;
                // Column names without a case, such as "Paid", "Recurring" or "Id", leave message
                // null, so they count as valid and clear Error.
                switch (columnName)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(this.Name))
                        {
                            message = "Name is requried.";
                        }
                        break;

                    // For example, 0 fails and 0.01 passes.
                    case "Amount":
                        // Zero and negative amounts both fail here.
                        if (this.Amount <= 0)
                        {
                            message = "Amount is required.";
                        }
                        break;

                    // Because the test is <=, a due date exactly on the fixed cutoff also fails.
                    case "DueDate":
                        // A null DueDate passes this check, because a lifted comparison with null
                        // is false.
                        if (this.DueDate <= new DateTime(2012, 1, 1))
                        {
                            message = "Valid due date is required.";
                        }
                        break;
                    // The comparison is strict, so an expiry on the same day and time as the due
                    // date passes.
                    case "ExpiryDate":
                        // Fails when expiry falls before the due date; when either date is null the
                        // comparison is false and the column passes.
                        if ( this.ExpiryDate.HasValue && this.ExpiryDate < this.DueDate)
                        {
                            message = "Expiry date should be later than due date.";
                        }
                        break;
                }
                // Each query overwrites the previous result, so after a failing Name check, a
                // later valid Amount check sets Error back to null.
                this._error = message;
                return message;
            }
        }

        #endregion
    }
}
