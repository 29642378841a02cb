/*
 * Models a user with login and locale details who owns accounts, tags and vehicles. User holds no
 * key for these links; each child keeps the reference and key, and the three collections here push
 * changes down. An added child gets User set to this user, whose own fixup records the owner Id,
 * and a removed child is detached only if it still points here. Collections are created on first
 * read and rewired when replaced.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    public class User
    {
        #region Primitive Properties
    
        /// <summary>
        /// Copied into Account.OwnerId, Tag.Owner and Vehicle.UserId by their fixups when this user
        /// is assigned; changing it afterwards does not update those keys.
        /// </summary>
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
    
        public virtual string Password
        {
            get;
            set;
        }
    
        public virtual string SecretQuestion
        {
            get;
            set;
        }
    
        public virtual string SecretAnswer
        {
            get;
            set;
        }

        public virtual string CurrencyLocale
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        private ICollection<Account> _accounts;
        /// <summary>
        /// Created on first access with FixupAccounts attached, so Accounts.Add works on a new user
        /// without setup; a replacement gets the handler only if it is a FixupCollection.
        /// </summary>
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

        private ICollection<Tag> _tags;
        /// <summary>
        /// Same lazy creation and rewiring for tags.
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

        private ICollection<Vehicle> _vehicles;
        /// <summary>
        /// Same lazy creation and rewiring for vehicles.
        /// </summary>
        public virtual ICollection<Vehicle> Vehicles
        {
            get
            {
                if (_vehicles == null)
                {
                    var newCollection = new FixupCollection<Vehicle>();
                    newCollection.CollectionChanged += FixupVehicles;
                    _vehicles = newCollection;
                }
                return _vehicles;
            }
            set
            {
                if (!ReferenceEquals(_vehicles, value))
                {
                    var previousValue = _vehicles as FixupCollection<Vehicle>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupVehicles;
                    }
                    _vehicles = value;
                    var newValue = value as FixupCollection<Vehicle>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupVehicles;
                    }
                }
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Runs after the list has changed. Setting item.User calls Account.FixupUser, which finds
        /// the account already here, skips re-adding and sets OwnerId to this Id. For removals the
        /// ReferenceEquals test skips accounts already moved to another user, since that move is
        /// what removed them here.
        /// </summary>
        private void FixupAccounts(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Account item in e.NewItems)
                {
                    item.User = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Account item in e.OldItems)
                {
                    if (ReferenceEquals(item.User, this))
                    {
                        item.User = null;
                    }
                }
            }
        }
    
        /// <summary>
        /// Same as FixupAccounts for tags; Tag.FixupUser sets the tag's Owner.
        /// </summary>
        private void FixupTags(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Tag item in e.NewItems)
                {
                    item.User = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Tag item in e.OldItems)
                {
                    if (ReferenceEquals(item.User, this))
                    {
                        item.User = null;
                    }
                }
            }
        }

        /// <summary>
        /// Same for vehicles; Vehicle.FixupUser sets UserId, and clearing User here also sets
        /// UserId to null because the vehicle's _settingFK is false.
        /// </summary>
        private void FixupVehicles(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Vehicle item in e.NewItems)
                {
                    item.User = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Vehicle item in e.OldItems)
                {
                    if (ReferenceEquals(item.User, this))
                    {
                        item.User = null;
                    }
                }
            }
        }

        #endregion
    }
}
