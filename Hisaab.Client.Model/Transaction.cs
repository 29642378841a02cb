/*
 * Defines the transaction kinds and a bindable transaction model, plus an import variant with a
 * selection flag. Most setters raise PropertyChanging before writing the field and PropertyChanged
 * after, so listeners can see the old value first and the new one second. The TransactionType
 * setter keeps IsTransferTransaction in step, and the Tags setter also announces the derived
 * TagsValue. Validation through IDataErrorInfo covers only Title and Amount.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    /// <summary>
    /// Numbered from 1, so a new Transaction, whose field defaults to 0, has a type matching no
    /// member and IsTransferTransaction false.
    /// </summary>
    public enum TransactionTypes
    {
        Expanse = 1,
        Income = 2,
        Transfer = 3,
    }

    public class Transaction : ModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Set by the TransactionType setter, and also publicly settable on its own.
        /// </summary>
        private bool _isTransferTransaction;
        private int _transactionId;
        private string _title;
        private decimal _amount;
        /// <summary>
        /// Account and the linked account are held as integer ids.
        /// </summary>
        private int _account;
        private TransactionTypes _transactionType;
        private string _details;
        private DateTime _date;
        private IEnumerable<Tag> _tags;
        private DateTime _linkedTransactionDate;
        private int _linkedTransactionAccount;
        /// <summary>
        /// An integer id of another transaction; nothing here sets or checks it.
        /// </summary>
        private int _relatedTransactionId;
        
        #region Public Properties

        public int TransactionId
        {
            get
            {
                return this._transactionId;
            }
            set
            {
                if (_transactionId != value)
                {
                    // Example: changing TransactionId from 5 to 9 sends PropertyChanging while the
                    // getter still returns 5, then PropertyChanged once it returns 9.
                    RaisePropertyChangingEvent("TransactionId");
                    this._transactionId = value;
                    RaisePropertyChangedEvent("TransactionId");
                }
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                if (_title != value)
                {
                    RaisePropertyChangingEvent("Title");
                    this._title = value;
                    RaisePropertyChangedEvent("Title");
                }
            }
        }

        public decimal Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                if (this._amount != value)
                {
                    RaisePropertyChangingEvent("Amount");
                    this._amount = value;
                    RaisePropertyChangedEvent("Amount");
                }
            }
        }

        public int Account
        {
            get
            {
                return this._account;
            }
            set
            {
                if (this._account != value)
                {
                    RaisePropertyChangingEvent("Account");
                    this._account = value;
                    RaisePropertyChangedEvent("Account");
                }
            }
        }

        public string Details
        {
            get
            {
                return this._details;
            }
            set
            {
                // No equality check here, so assigning the same text still raises both events.
                RaisePropertyChangingEvent("Details");
                this._details = value;
                RaisePropertyChangedEvent("Details");
            }
        }

        public TransactionTypes TransactionType
        {
            get
            {
                return _transactionType;
            }
            set
            {
                // Raises both events even for an unchanged type, then derives the transfer flag,
                // which notifies only if it flips: setting Transfer makes IsTransferTransaction
                // true, setting Income afterwards makes it false.
                RaisePropertyChangingEvent("TransactionType");
                this._transactionType = value;
                RaisePropertyChangedEvent("TransactionType");
                IsTransferTransaction = value == TransactionTypes.Transfer;
            }
        }

        public DateTime Date
        {
            get { return _date; }
            set
            {
                if (_date != value)
                {
                    // DateTime comparison ignores Kind, so a same-ticks value of another Kind is
                    // treated as unchanged.
                    RaisePropertyChangingEvent("Date");
                    this._date = value;
                    RaisePropertyChangedEvent("Date");
                }
            }
        }

        public IEnumerable<Tag> Tags
        {
            get
            {
                return this._tags;
            }
            set
            {
                // Reference comparison: adding to or removing from the same collection raises
                // nothing; only a new collection instance does.
                if (this._tags != value)
                {
                    RaisePropertyChangingEvent("Tags");
                    this._tags = value;
                    RaisePropertyChangedEvent("Tags");
                    // TagsValue is computed from Tags, so its binding must be told to re-read.
                    RaisePropertyChangedEvent("TagsValue");
                }
            }
        }

        public string TagsValue
        {
            get
            {
                var builder = new StringBuilder();
                // Tags must be non-null when this is read; an empty sequence gives "".
                foreach (var tag in Tags)
                {
                    // Each id is followed by a comma and space, so tags with ids 3 and 7 give "3,
                    // 7, " including the trailing separator.
                    builder.AppendFormat("{0}, ", tag.TagId);
                }
                return builder.ToString();
            }
        }

        public int LinkedTransactionAccount
        {
            get
            {
                return _linkedTransactionAccount;
            }
            set
            {
                if (_linkedTransactionAccount != value)
                {
                    this.RaisePropertyChangingEvent("LinkedTransactionAccount");
                    _linkedTransactionAccount = value;
                    this.RaisePropertyChangedEvent("LinkedTransactionAccount");
                }
            }
        }

        public DateTime LinkedTransactionDate
        {
            get { return _linkedTransactionDate; }
            set
            {
                if (_linkedTransactionDate != value)
                {
                    this.RaisePropertyChangingEvent("LinkedTransactionDate");
                    _linkedTransactionDate = value;
                    this.RaisePropertyChangedEvent("LinkedTransactionDate");
                }
            }
        }

        public bool IsTransferTransaction
        {
            get
            {
                return _isTransferTransaction;
            }
            set
            {
                if (_isTransferTransaction != value)
                {
                    this.RaisePropertyChangingEvent("IsTransferTransaction");
                    _isTransferTransaction = value;
                    this.RaisePropertyChangedEvent("IsTransferTransaction");
                }
            }
        }

        public int RelatedTransactionId
        {
            get
            {
                return _relatedTransactionId;
            }
            set
            {
                if (_relatedTransactionId != value)
                {
                    this.RaisePropertyChangingEvent("RelatedTransactionId");
                    this._relatedTransactionId = value;
                    this.RaisePropertyChangedEvent("RelatedTransactionId");
                }
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            // Always an empty string: errors are reported per column only.
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get 
            {
                string validationMessage = null;
                // Any column other than Title and Amount returns null.
                if (columnName == "Title")
                {
                    if (string.IsNullOrWhiteSpace(this.Title))
                    {
                        validationMessage = "Title is required";
                    }
                }
                else if (columnName == "Amount")
                {
                    // Zero is the only rejected amount; negative values pass.
                    if (this.Amount == 0)
                    {
                        validationMessage = "Amount is required";
                    }
                }
                return validationMessage;
            }
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// A transaction shown in an import list; Selected marks whether it is picked, with the same
    /// changing-then-changed event order as its base.
    /// </summary>
    public class ImportTransaction : Transaction
    {
        private bool _selected;

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                if (_selected != value)
                {
                    RaisePropertyChangingEvent("Selected");
                    _selected = value;
                    RaisePropertyChangedEvent("Selected");
                }
            }
        }
    }
}
