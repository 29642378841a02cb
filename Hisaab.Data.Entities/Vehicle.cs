/*
 * Models a vehicle that may belong to a user and has vehicle transaction records. The User
 * reference and nullable UserId stay matched through the UserId setter and FixupUser, with
 * _settingFK letting the setter drop a mismatched User without its key being nulled mid-update.
 * The VehicleTransactions collection sets or clears each record's Vehicle.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    public class Vehicle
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

        private Nullable<int> _userId;
        /// <summary>
        /// Raises _settingFK for the duration, so clearing a User whose Id differs leaves the key
        /// for this setter to store. Example: UserId 2 with User.Id 2, set to 6: the vehicle leaves
        /// user 2's Vehicles, User becomes null and UserId becomes 6.
        /// </summary>
        public virtual Nullable<int> UserId
        {
            get { return _userId; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_userId != value)
                    {
                        if (User != null && User.Id != value)
                        {
                            User = null;
                        }
                        _userId = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        #endregion
        #region Navigation Properties
    
        private User _user;
        /// <summary>
        /// A changed instance, or null, goes to FixupUser with the old user.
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

        private ICollection<VehicleTransaction> _vehicleTransactions;
        /// <summary>
        /// Created on first read with FixupVehicleTransactions attached; only a FixupCollection
        /// replacement keeps fixups.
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

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// True only inside the UserId setter.
        /// </summary>
        private bool _settingFK = false;

        /// <summary>
        /// Moves the vehicle between users' Vehicles and copies the Id. A null User set directly
        /// also sets UserId to null; one set from inside the UserId setter does not.
        /// </summary>
        private void FixupUser(User previousValue)
        {
            if (previousValue != null && previousValue.Vehicles.Contains(this))
            {
                previousValue.Vehicles.Remove(this);
            }
    
            if (User != null)
            {
                if (!User.Vehicles.Contains(this))
                {
                    User.Vehicles.Add(this);
                }
                if (UserId != User.Id)  
                {
                    UserId = User.Id;
                }
            }
            else if (!_settingFK)
            {
                UserId = null;
            }
        }
    
        /// <summary>
        /// Sets Vehicle on each added record, whose fixup copies this Id to VehicleId; removed
        /// records are cleared only if they still point here.
        /// </summary>
        private void FixupVehicleTransactions(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (VehicleTransaction item in e.NewItems)
                {
                    item.Vehicle = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (VehicleTransaction item in e.OldItems)
                {
                    if (ReferenceEquals(item.Vehicle, this))
                    {
                        item.Vehicle = null;
                    }
                }
            }
        }

        #endregion
    }
}
