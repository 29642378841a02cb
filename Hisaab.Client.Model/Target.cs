/*
 * Holds a target's title, amount, type, date and tag and account ids as a bindable client model.
 * Each setter raises a changing event, stores the value and then raises a changed event, so bound
 * views and listeners follow every edit. IDataErrorInfo lets bound forms ask for validation
 * messages, which always come back empty.
 */
using System;
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    /// <summary>
    /// Every setter raises changing and changed even when the value is the same, so bound screens
    /// refresh on each assignment.
    /// </summary>
    public class Target : ModelBase, IDataErrorInfo
    {
        private int _id;
        private string _title;
        /// <summary>
        /// Unlike the nullable ids of the business entity Target, these are plain ints, so a target
        /// with no tag or account reads 0 here rather than null.
        /// </summary>
        private int _tagId;
        private int _accountId;
        private decimal _amount;
        /// <summary>
        /// Plain int with no enum or range check here; any value is stored.
        /// </summary>
        private int _targetType;
        private DateTime _targetDate;

        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // The changing event is raised before the write so its handlers still read the old
                // value, and the changed event after it so theirs read the new one; the other
                // setters keep the same order.
                RaisePropertyChangingEvent("Id");
                this._id = value;
                RaisePropertyChangedEvent("Id");
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                RaisePropertyChangingEvent("Title");
                _title = value;
                RaisePropertyChangedEvent("Title");
            }
        }

        public int TagId
        {
            get
            {
                return _tagId;
            }
            set
            {
                RaisePropertyChangingEvent("TagId");
                _tagId = value;
                RaisePropertyChangedEvent("TagId");
            }
        }

        public int AccountId
        {
            get
            {
                return _accountId;
            }
            set
            {
                RaisePropertyChangingEvent("AccountId");
                _accountId = value;
                RaisePropertyChangedEvent("AccountId");
            }
        }

        public decimal Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                RaisePropertyChangingEvent("Amount");
                _amount = value;
                RaisePropertyChangedEvent("Amount");
            }
        }

        public int TargetType
        {
            get
            {
                return _targetType;
            }
            set
            {
                RaisePropertyChangingEvent("TargetType");
                _targetType = value;
                RaisePropertyChangedEvent("TargetType");
            }
        }

        public DateTime TargetDate
        {
            // Left unset, this is DateTime.MinValue, since the field has no initializer.
            get { return _targetDate; }
            set
            {
                RaisePropertyChangingEvent("TargetDate");
                _targetDate = value;
                RaisePropertyChangedEvent("TargetDate");
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Validation always passes: Error and the indexer return an empty string for every column,
        /// so no field is required.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // The key is ignored, so a form bound to any property, Title or Amount included,
                // never shows an error.
                return string.Empty;
            }
        }

        #endregion
    }
}
