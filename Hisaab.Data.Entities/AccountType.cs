/*
 * Keeps both ends of the AccountType and Account association in step. The Accounts collection is
 * created lazily as a FixupCollection whose CollectionChanged handler sets AccountType1 to this
 * type on each added Account. On each removed Account that still points here, the handler clears
 * AccountType1. Replacing the collection moves the handler from the old FixupCollection to the new
 * one. A collection of any other type gets no handler, so adding to it leaves AccountType1 unset.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    /// <summary>
    /// Lookup row of id and display name; each Account names its type through AccountType1.
    /// </summary>
    public class AccountType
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

        #endregion
        #region Navigation Properties
    
        private ICollection<Account> _accounts;
        public virtual ICollection<Account> Accounts
        {
            get
            {
                if (_accounts == null)
                {
                    var newCollection = new FixupCollection<Account>();
                    newCollection.CollectionChanged += FixupAccounts;
                    _accounts = newCollection;
                }
                return _accounts;
            }
            set
            {
                // Assigning the same collection again skips the resubscription, so the handler is
                // never attached twice.
                if (!ReferenceEquals(_accounts, value))
                {
                    var previousValue = _accounts as FixupCollection<Account>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupAccounts;
                    }
                    _accounts = value;
                    var newValue = value as FixupCollection<Account>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupAccounts;
                    }
                }
            }
        }

        #endregion
        #region Association Fixup
    
        private void FixupAccounts(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Account item in e.NewItems)
                {
                    item.AccountType1 = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Account item in e.OldItems)
                {
                    // An account that has already been moved to another type keeps that type,
                    // because only a reference to this instance is cleared.
                    if (ReferenceEquals(item.AccountType1, this))
                    {
                        item.AccountType1 = null;
                    }
                }
            }
        }

        #endregion
    }
}
