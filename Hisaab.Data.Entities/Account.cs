/*
 * Models an account and keeps both sides of its links in step: the owner and type references with
 * their integer keys, and the target and transaction collections with each item's back reference.
 * Setting a reference moves the account from the old object's Accounts to the new one's and copies
 * the new Id into the key. Adding to or removing from a collection runs a handler that points each
 * item at this account or clears it. Contains and ReferenceEquals checks stop these mutual updates
 * from looping.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    public class Account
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
        /// A new key that differs from the loaded AccountType1's Id drops that reference first,
        /// which also takes the account out of its Accounts; the key is not reset when the
        /// reference becomes null.
        /// </summary>
        public virtual int AccountType
        {
            get { return _accountType; }
            set
            {
                if (_accountType != value)
                {
                    if (AccountType1 != null && AccountType1.Id != value)  
                    {
                        AccountType1 = null;
                    }
                    _accountType = value;
                }
            }
        }

        /// <summary>
        /// Same rule as AccountType: an owner Id that disagrees with the loaded User clears User,
        /// so the reference and key do not disagree after this setter.
        /// </summary>
        public virtual int OwnerId
        {
            get { return _ownerId; }
            set
            {
                if (_ownerId != value)
                {
                    if (User != null && User.Id != value)  
                    {
                        User = null;
                    }
                    _ownerId = value;
                }
            }
        }
    
        public virtual string AccountNumber
        {
            get;
            set;
        }
    
        public virtual Nullable<bool> IsClosed
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        private ICollection<Target> _targets;
        /// <summary>
        /// Created on first read as a FixupCollection wired to FixupTargets, so adding a Target
        /// here sets its Account. A replacement is rewired only if it is also a FixupCollection,
        /// and the old one is unhooked.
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

        private AccountType _accountType1;
        /// <summary>
        /// Assigning a different instance, including null, runs FixupAccountType1 with the old
        /// value; the same instance does nothing.
        /// </summary>
        public virtual AccountType AccountType1
        {
            get { return _accountType1; }
            set
            {
                if (!ReferenceEquals(_accountType1, value))
                {
                    var previousValue = _accountType1;
                    _accountType1 = value;
                    FixupAccountType1(previousValue);
                }
            }
        }

        private ICollection<Transaction> _transactions;
        /// <summary>
        /// Lazily created and rewired like Targets, with FixupTransactions setting each added
        /// Transaction's Account1.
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

        private User _user;
        /// <summary>
        /// A changed user, or null, is handed with the old one to FixupUser, which moves the
        /// account between users and syncs OwnerId.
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

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Backing fields for the integer keys; they are 0 until set and are kept when the
        /// reference goes to null.
        /// </summary>
        private int _accountType;
    
        private int _ownerId;
    
        /// <summary>
        /// Leaves the previous type's Accounts before joining the new type's, skipping the add if
        /// already present, then copies the Id. Example: moving from type 2 to type 5 leaves the
        /// account only under 5 with AccountType 5; setting null only removes it and AccountType
        /// stays 2.
        /// </summary>
        private void FixupAccountType1(AccountType previousValue)
        {
            if (previousValue != null && previousValue.Accounts.Contains(this))
            {
                previousValue.Accounts.Remove(this);
            }

            if (AccountType1 != null)
            {
                if (!AccountType1.Accounts.Contains(this))
                {
                    AccountType1.Accounts.Add(this);
                }
                if (AccountType != AccountType1.Id)  
                {
                    AccountType = AccountType1.Id;
                }
            }
        }

        /// <summary>
        /// Adding to User.Accounts fires User.FixupAccounts, which sets User to the same instance,
        /// so the ReferenceEquals check in the setter ends the recursion after one level. The
        /// OwnerId write then passes its own check because the Ids match.
        /// </summary>
        private void FixupUser(User previousValue)
        {
            if (previousValue != null && previousValue.Accounts.Contains(this))
            {
                previousValue.Accounts.Remove(this);
            }

            if (User != null)
            {
                if (!User.Accounts.Contains(this))
                {
                    User.Accounts.Add(this);
                }
                if (OwnerId != User.Id)  
                {
                    OwnerId = User.Id;
                }
            }
        }
    
        /// <summary>
        /// Runs after the list has changed. An added target gets Account = this;
        /// Target.FixupAccount finds it already here and only syncs AccountId. A removed target is
        /// cleared only if it still points here, so one already moved elsewhere keeps its new link.
        /// </summary>
        private void FixupTargets(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Target item in e.NewItems)
                {
                    item.Account = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Target item in e.OldItems)
                {
                    if (ReferenceEquals(item.Account, this))
                    {
                        item.Account = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Mirrors FixupTargets through Account1, whose fixup copies this account's Id into the
        /// transaction's Account key.
        /// </summary>
        private void FixupTransactions(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Transaction item in e.NewItems)
                {
                    item.Account1 = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Transaction item in e.OldItems)
                {
                    if (ReferenceEquals(item.Account1, this))
                    {
                        item.Account1 = null;
                    }
                }
            }
        }

        #endregion
    }
}
