/*
 * Models a transaction with an amount, title and date, linked to one account, to vehicle records
 * and, many to many, to tags. The Account1 reference and integer Account key are synchronized by
 * FixupAccount1 and the key's setter. The VehicleTransactions collection sets or clears each
 * item's Transaction, and the Tags collection mirrors itself into each tag's Transactions.
 * Contains and ReferenceEquals checks end each mutual update after one round.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    public class Transaction
    {
        #region Primitive Properties
    
        public virtual int Id
        {
            get;
            set;
        }
    
        public virtual string Title
        {
            get;
            set;
        }
    
        public virtual decimal Amount
        {
            get;
            set;
        }
    
        public virtual string Details
        {
            get;
            set;
        }
    
        /// <summary>
        /// A key that differs from the loaded Account1's Id clears Account1, removing this
        /// transaction from that account's Transactions; clearing Account1 does not reset the key,
        /// so it may still hold the last Id.
        /// </summary>
        public virtual int Account
        {
            get { return _account; }
            set
            {
                if (_account != value)
                {
                    if (Account1 != null && Account1.Id != value)  
                    {
                        Account1 = null;
                    }
                    _account = value;
                }
            }
        }
    
        /// <summary>
        /// Date on which this transaction created or happened
        /// </summary>
        public virtual System.DateTime Date
        {
            get;
            set;
        }
    
        /// <summary>
        /// This will be tell which other Transaction is related to this, if this has happened on behalf of some other transaction, for example Expense from family account will be related to this person's expense account.
        /// </summary>
        public virtual Nullable<int> RelatedTransactionId
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        private Account _account1;
        /// <summary>
        /// A new instance, or null, is passed to FixupAccount1 together with the old one.
        /// </summary>
        public virtual Account Account1
        {
            get { return _account1; }
            set
            {
                if (!ReferenceEquals(_account1, value))
                {
                    var previousValue = _account1;
                    _account1 = value;
                    FixupAccount1(previousValue);
                }
            }
        }

        private ICollection<VehicleTransaction> _vehicleTransactions;
        /// <summary>
        /// Built on first read as a FixupCollection with FixupVehicleTransactions attached; a
        /// replacement keeps fixups only if it is a FixupCollection, and the old one is unhooked.
        /// </summary>
        public virtual ICollection<VehicleTransaction> VehicleTransactions
        {
            get
            {
                if (_vehicleTransactions == null)
                {
                    var newCollection = new FixupCollection<VehicleTransaction>();
                    newCollection.CollectionChanged += FixupVehicleTransactions;
                    _vehicleTransactions = newCollection;
                }
                return _vehicleTransactions;
            }
            set
            {
                if (!ReferenceEquals(_vehicleTransactions, value))
                {
                    var previousValue = _vehicleTransactions as FixupCollection<VehicleTransaction>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupVehicleTransactions;
                    }
                    _vehicleTransactions = value;
                    var newValue = value as FixupCollection<VehicleTransaction>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupVehicleTransactions;
                    }
                }
            }
        }

        private ICollection<Tag> _tags;
        /// <summary>
        /// Lazy like VehicleTransactions; FixupTags keeps each tag's Transactions matching this
        /// list.
        /// </summary>
        public virtual ICollection<Tag> Tags
        {
            get
            {
                if (_tags == null)
                {
                    var newCollection = new FixupCollection<Tag>();
                    newCollection.CollectionChanged += FixupTags;
                    _tags = newCollection;
                }
                return _tags;
            }
            set
            {
                if (!ReferenceEquals(_tags, value))
                {
                    var previousValue = _tags as FixupCollection<Tag>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupTags;
                    }
                    _tags = value;
                    var newValue = value as FixupCollection<Tag>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupTags;
                    }
                }
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Backing key for Account; 0 until assigned.
        /// </summary>
        private int _account;
    
        /// <summary>
        /// Removes from the previous account's Transactions, adds to the new one's if missing, then
        /// copies the Id. The Add raises Account.FixupTransactions, which sets Account1 to the same
        /// instance and stops at the ReferenceEquals check. Example: moving from account 4 to
        /// account 9 leaves the transaction only in account 9's list with Account = 9.
        /// </summary>
        private void FixupAccount1(Account previousValue)
        {
            if (previousValue != null && previousValue.Transactions.Contains(this))
            {
                previousValue.Transactions.Remove(this);
            }

            if (Account1 != null)
            {
                if (!Account1.Transactions.Contains(this))
                {
                    Account1.Transactions.Add(this);
                }
                if (Account != Account1.Id)  
                {
                    Account = Account1.Id;
                }
            }
        }
    
        /// <summary>
        /// Points each added vehicle record at this transaction, which copies the Id into its
        /// TransactionId; a removed record is cleared only if it still refers here.
        /// </summary>
        private void FixupVehicleTransactions(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VehicleTransaction item in e.NewItems)
                {
                    item.Transaction = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (VehicleTransaction item in e.OldItems)
                {
                    if (ReferenceEquals(item.Transaction, this))
                    {
                        item.Transaction = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Adding tag G here adds this transaction to G.Transactions, whose handler finds G already
        /// in this list and stops; removal works the same way, so both sides stay matched.
        /// </summary>
        private void FixupTags(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Tag item in e.NewItems)
                {
                    if (!item.Transactions.Contains(this))
                    {
                        item.Transactions.Add(this);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Tag item in e.OldItems)
                {
                    if (item.Transactions.Contains(this))
                    {
                        item.Transactions.Remove(this);
                    }
                }
            }
        }

        #endregion
    }
}
