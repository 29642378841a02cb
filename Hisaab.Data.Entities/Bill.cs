/*
 * Holds a bill's name, amount, due and expiry dates, paid flag and recurrence settings as plain
 * settable properties, with no links to other records or checks on the values.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;

    #endregion

    public class Bill
    {
        #region Primitive Properties
    
        public virtual int Id
        {
            get;
            set;
        }
    
        public virtual string Name
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTime> DueDate
        {
            get;
            set;
        }
    
        public virtual Nullable<bool> Recurring
        {
            get;
            set;
        }
    
        /// <summary>
        /// Nothing here ties this to Recurring or to the dates; all are nullable and set
        /// independently.
        /// </summary>
        public virtual Nullable<int> RecurringFequency
        {
            get;
            set;
        }
    
        public virtual Nullable<System.DateTime> ExpiryDate
        {
            get;
            set;
        }
    
        public virtual Nullable<bool> Paid
        {
            get;
            set;
        }
    
        public virtual Nullable<decimal> Amount
        {
            get;
            set;
        }

        #endregion
    }
}
