/*
 * Holds one account's editable fields for data binding and validates them on request. Each setter
 * stores the value and raises PropertyChanged through ModelBase only when the value actually
 * differs, so assigning the current value again is silent. Validation goes through IDataErrorInfo:
 * the indexer checks only Name, and Error reports nothing for the object as a whole.
 */
using System;
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    public class Account : ModelBase, IDataErrorInfo
    {
        #region field members

        private int _accountId;
        private string _name;
        private string _accountNumber;
        /// <summary>
        /// Stored as a plain int, not as the AccountType model class declared in this namespace.
        /// </summary>
        private int _accountType;
        /// <summary>
        /// DateTime inequality compares ticks only, so a value that differs solely in Kind counts
        /// as unchanged and raises no event.
        /// </summary>
        private DateTime _initialBalanceDate;
        private decimal _initialBalance;
        private int _userId;

        #endregion
        #region Properties

        public int AccountId
        {
            get
            {
                return this._accountId;
            }
            set
            {
                if (this._accountId != value)
                {
                    this._accountId = value;
                    this.RaisePropertyChangedEvent("AccountId");
                }
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String != compares contents, so assigning an equal but separate string instance
                // does not raise Name.
                if (this._name != value)
                {
                    this._name = value;
                    this.RaisePropertyChangedEvent("Name");
                }
            }
        }

        public string AccountNumber
        {
            get
            {
                return this._accountNumber;
            }
            set
            {
                if (this._accountNumber != value)
                {
                    this._accountNumber = value;
                    this.RaisePropertyChangedEvent("AccountNumber");
                }
            }
        }

        public int AccountType
        {
            get
            {
                return this._accountType;
            }
            set
            {
                if (this._accountType != value)
                {
                    this._accountType = value;
                    this.RaisePropertyChangedEvent("AccountType");
                }
            }
        }

        public DateTime InitialBalanceDate
        {
            get
            {
                return _initialBalanceDate;
            }
            set
            {
                if (_initialBalanceDate != value)
                {
                    _initialBalanceDate = value;
                    this.RaisePropertyChangedEvent("InitialBalanceDate");
                }
            }
        }

        public decimal InitialBalance
        {
            get
            {
                return _initialBalance;
            }
            set
            {
                if (_initialBalance != value)
                {
                    _initialBalance = value;
                    this.RaisePropertyChangedEvent("InitialBalance");
                }
            }
        }

        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                if (_userId != value)
                {
                    this._userId = value;
                    this.RaisePropertyChangedEvent("UserId");
                }
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            // Always null: there is no object-level error, only the per-column one from the
            // indexer.
            get { return null; }
        }

        public string this[string columnName]
        {
            get 
            {
                string message = null;
                // Only the Name column is checked; every other column name returns null.
                // IsNullOrWhiteSpace means null, empty or blank text fails, e.g. "  " yields the
                // message while " a " passes.
                if(columnName == "Name" && string.IsNullOrWhiteSpace(Name))
                {
                    message = "Name is required";
                }
                return message;
            }
        }

        #endregion
        #endregion
    }
}
