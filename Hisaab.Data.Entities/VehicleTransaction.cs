namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Records a vehicle's mileage and cost breakdown for one transaction, joining a Vehicle and a
    /// Transaction. Each side is both an integer key and a reference: setting a reference moves
    /// this record between the old and new parent's VehicleTransactions and copies the parent's Id
    /// into the key, and setting a key to another Id drops a reference that no longer matches. Both
    /// keys are non-nullable, so clearing a reference leaves the key at its last value.
    /// </summary>
    public class VehicleTransaction
    {
        #region Primitive Properties
    
        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// A new Id different from the loaded Vehicle's clears Vehicle, taking the record out of
        /// that vehicle's list before the key changes.
        /// </summary>
        public virtual int VehicleId
        {
            get { return _vehicleId; }
            set
            {
                if (_vehicleId != value)
                {
                    if (Vehicle != null && Vehicle.Id != value)  
                    {
                        Vehicle = null;
                    }
                    _vehicleId = value;
                }
            }
        }

        /// <summary>
        /// Same rule for the transaction link.
        /// </summary>
        public virtual int TransactionId
        {
            get { return _transactionId; }
            set
            {
                if (_transactionId != value)
                {
                    if (Transaction != null && Transaction.Id != value)  
                    {
                        Transaction = null;
                    }
                    _transactionId = value;
                }
            }
        }
    
        public virtual int Milage
        {
            get;
            set;
        }
    
        /// <summary>
        /// The cost fields are independent nullable amounts; nothing here sums them or checks them
        /// against the transaction's Amount.
        /// </summary>
        public virtual Nullable<decimal> Fill
        {
            get;
            set;
        }
    
        public virtual Nullable<decimal> Fuel
        {
            get;
            set;
        }
    
        public virtual Nullable<decimal> Service
        {
            get;
            set;
        }
    
        public virtual Nullable<decimal> Oil
        {
            get;
            set;
        }
    
        public virtual Nullable<decimal> Tires
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        private Transaction _transaction;
        /// <summary>
        /// A change of instance, including to null, runs FixupTransaction.
        /// </summary>
        public virtual Transaction Transaction
        {
            get { return _transaction; }
            set
            {
                if (!ReferenceEquals(_transaction, value))
                {
                    var previousValue = _transaction;
                    _transaction = value;
                    FixupTransaction(previousValue);
                }
            }
        }

        private Vehicle _vehicle;
        /// <summary>
        /// Same for Vehicle via FixupVehicle.
        /// </summary>
        public virtual Vehicle Vehicle
        {
            get { return _vehicle; }
            set
            {
                if (!ReferenceEquals(_vehicle, value))
                {
                    var previousValue = _vehicle;
                    _vehicle = value;
                    FixupVehicle(previousValue);
                }
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// Keys start at 0 and change only through the setters above or the fixups.
        /// </summary>
        private int _vehicleId;
    
        private int _transactionId;
    
        /// <summary>
        /// Removes the record from the old transaction's list and adds it to the new one's if
        /// missing, which raises Transaction.FixupVehicleTransactions and ends at its
        /// ReferenceEquals check, then copies the Id. Example: switching from transaction 10 to 11
        /// leaves the record only under 11 with TransactionId 11.
        /// </summary>
        private void FixupTransaction(Transaction previousValue)
        {
            if (previousValue != null && previousValue.VehicleTransactions.Contains(this))
            {
                previousValue.VehicleTransactions.Remove(this);
            }

            if (Transaction != null)
            {
                if (!Transaction.VehicleTransactions.Contains(this))
                {
                    Transaction.VehicleTransactions.Add(this);
                }
                if (TransactionId != Transaction.Id)  
                {
                    TransactionId = Transaction.Id;
                }
            }
        }

        /// <summary>
        /// Same for the vehicle side: Vehicle.FixupVehicleTransactions sees Vehicle already set to
        /// it and stops, then VehicleId takes the new vehicle's Id.
        /// </summary>
        private void FixupVehicle(Vehicle previousValue)
        {
            if (previousValue != null && previousValue.VehicleTransactions.Contains(this))
            {
                previousValue.VehicleTransactions.Remove(this);
            }

            if (Vehicle != null)
            {
                if (!Vehicle.VehicleTransactions.Contains(this))
                {
                    Vehicle.VehicleTransactions.Add(this);
                }
                if (VehicleId != Vehicle.Id)  
                {
                    VehicleId = Vehicle.Id;
                }
            }
        }

        #endregion
    }
}
