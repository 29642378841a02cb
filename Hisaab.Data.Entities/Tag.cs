/*
 * Models a tag owned by a user and linked to targets and, many to many, to transactions. The User
 * reference and Owner key are kept matched by FixupUser and the Owner setter. The Targets
 * collection sets or clears each target's Tag, while the Transactions collection adds or removes
 * this tag in each transaction's own Tags, with Contains checks on both sides ending the round
 * trip.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    public class Tag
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

        /// <summary>
        /// An Owner Id that differs from the loaded User's Id clears User first, taking the tag out
        /// of that user's Tags; a null User leaves Owner as it was.
        /// </summary>
        public virtual int Owner
        {
            get { return _owner; }
            set
            {
                if (_owner != value)
                {
                    if (User != null && User.Id != value)
                    {
                        User = null;
                    }
                    _owner = value;
                }
            }
        }

        #endregion
        #region Navigation Properties
    
        private ICollection<Target> _targets;
        /// <summary>
        /// Created on first read with FixupTargets attached; a replacing collection gets the
        /// handler only if it is a FixupCollection.
        /// </summary>
        public virtual ICollection<Target> Targets
        {
            get
            {
                if (_targets == null)
                {
                    var newCollection = new FixupCollection<Target>();
                    newCollection.CollectionChanged += FixupTargets;
                    _targets = newCollection;
                }
                return _targets;
            }
            set
            {
                if (!ReferenceEquals(_targets, value))
                {
                    var previousValue = _targets as FixupCollection<Target>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupTargets;
                    }
                    _targets = value;
                    var newValue = value as FixupCollection<Target>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupTargets;
                    }
                }
            }
        }

        private User _user;
        /// <summary>
        /// Any change of instance, including to null, goes through FixupUser with the old user.
        /// </summary>
        public virtual User User
        {
            get { return _user; }
            set
            {
                if (!ReferenceEquals(_user, value))
                {
                    var previousValue = _user;
                    _user = value;
                    FixupUser(previousValue);
                }
            }
        }

        private ICollection<Transaction> _transactions;
        /// <summary>
        /// Lazy like Targets. This side of the link is shared: each Transaction holds its own Tags
        /// list that FixupTransactions keeps in step.
        /// </summary>
        public virtual ICollection<Transaction> Transactions
        {
            get
            {
                if (_transactions == null)
                {
                    var newCollection = new FixupCollection<Transaction>();
                    newCollection.CollectionChanged += FixupTransactions;
                    _transactions = newCollection;
                }
                return _transactions;
            }
            set
            {
                if (!ReferenceEquals(_transactions, value))
                {
                    var previousValue = _transactions as FixupCollection<Transaction>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupTransactions;
                    }
                    _transactions = value;
                    var newValue = value as FixupCollection<Transaction>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupTransactions;
                    }
                }
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Backing key for Owner, 0 until set.
        /// </summary>
        private int _owner;
    
        /// <summary>
        /// Removes the tag from the old user's Tags, adds it to the new user's unless present, then
        /// sets Owner to the new Id. Setting User to null only does the removal.
        /// </summary>
        private void FixupUser(User previousValue)
        {
            if (previousValue != null && previousValue.Tags.Contains(this))
            {
                previousValue.Tags.Remove(this);
            }
    
            if (User != null)
            {
                if (!User.Tags.Contains(this))
                {
                    User.Tags.Add(this);
                }
                if (Owner != User.Id)  
                {
                    Owner = User.Id;
                }
            }
        }
    
        /// <summary>
        /// Sets Tag on each added target, whose own fixup records TagId; a removed target is
        /// cleared only if it still points at this tag.
        /// </summary>
        private void FixupTargets(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Target item in e.NewItems)
                {
                    item.Tag = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Target item in e.OldItems)
                {
                    if (ReferenceEquals(item.Tag, this))
                    {
                        item.Tag = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Adding transaction T here adds this tag to T.Tags, which raises Transaction.FixupTags;
        /// that finds T already in this collection and stops. Removal works the same way in
        /// reverse, so either side may be edited.
        /// </summary>
        private void FixupTransactions(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Transaction item in e.NewItems)
                {
                    if (!item.Tags.Contains(this))
                    {
                        item.Tags.Add(this);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Transaction item in e.OldItems)
                {
                    if (item.Tags.Contains(this))
                    {
                        item.Tags.Remove(this);
                    }
                }
            }
        }

        #endregion
    }
}
