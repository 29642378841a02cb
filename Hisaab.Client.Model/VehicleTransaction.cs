/*
 * Models vehicle records: VehicleTransaction holds one entry for a vehicle, with mileage, notes,
 * optional cost amounts and ids that tie it to a transaction, an account and a vehicle, while
 * Vehicle is a named vehicle owned by a user id. Every setter in both classes raises
 * PropertyChanged only when the new value differs from the stored one.
 */
using System;

namespace Hisaab.Client.Model
{
    public class VehicleTransaction : ModelBase
    {
        private int _id; 
        /// <summary>
        /// A whole number only; nothing here checks that it grows from one entry to the next.
        /// </summary>
        private int _milage;
        private string _notes;
        /// <summary>
        /// The cost fields are nullable, so an unrecorded amount (null) stays distinct from a
        /// recorded zero.
        /// </summary>
        private decimal? _fill;
        private decimal? _oil;
        private decimal? _service;
        /// <summary>
        /// TransactionId, VehicleId and Account are plain int ids; nothing here loads or checks the
        /// records they name, and 0 is the unset default.
        /// </summary>
        private int _transactionId;
        private decimal? _tires;
        private int _vehicleId;
        private int _account;
        private decimal? _fuel;
        private DateTime _date;

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChangedEvent("Id");
                }
            }
        }

        public int Milage
        {
            get
            {
                return _milage;
            }
            set
            {
                if (_milage != value)
                {
                    _milage = value;
                    RaisePropertyChangedEvent("Milage");
                }
            }
        }

        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                // Null and empty notes are different values here, so switching between them raises
                // Notes.
                if (_notes != value)
                {
                    _notes = value;
                    RaisePropertyChangedEvent("Notes");
                }
            }
        }

        public decimal? Fill
        {
            get
            {
                return _fill;
            }
            set
            {
                // Lifted != on decimal?: null versus 0 counts as different, so recording 0 where
                // nothing was set raises Fill, while null to null stays silent.
                if (_fill != value)
                {
                    _fill = value;
                    RaisePropertyChangedEvent("Fill");
                }
            }
        }

        public decimal? Fuel
        {
            get
            {
                return _fuel;
            }
            set
            {
                // Decimal comparison ignores scale, so 40.0 to 40.00 raises nothing.
                if (_fuel != value)
                {
                    _fuel = value;
                    RaisePropertyChangedEvent("Fuel");
                }
            }
        }

        public decimal? Oil
        {
            get
            {
                return _oil;
            }
            set
            {
                // Clearing Oil back to null from any amount, e.g. 12.5, is a change and raises the
                // event.
                if (_oil != value)
                {
                    _oil = value;
                    RaisePropertyChangedEvent("Oil");
                }
            }
        }

        public decimal? Service
        {
            get
            {
                return _service;
            }
            set
            {
                if (_service != value)
                {
                    _service = value;
                    RaisePropertyChangedEvent("Service");
                }
            }
        }

        public int TransactionId
        {
            get
            {
                return _transactionId;
            }
            set
            {
                if (_transactionId != value)
                {
                    _transactionId = value;
                    RaisePropertyChangedEvent("TransactionId");
                }
            }
        }

        public decimal? Tires
        {
            get
            {
                return _tires;
            }
            set
            {
                if (_tires != value)
                {
                    _tires = value;
                    RaisePropertyChangedEvent("Tires");
                }
            }
        }

        public int VehicleId
        {
            get
            {
                return _vehicleId;
            }
            set
            {
                if (_vehicleId != value)
                {
                    _vehicleId = value;
                    RaisePropertyChangedEvent("VehicleId");
                }
            }
        }

        public int Account
        {
            get
            {
                return _account;
            }
            set
            {
                // Account is an int id here, the same shape Transaction.Account uses.
                if (_account != value)
                {
                    _account = value;
                    RaisePropertyChangedEvent("Account");
                }
            }
        }
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                // DateTime != compares ticks and ignores Kind.
                if (_date != value)
                {
                    _date = value;
                    RaisePropertyChangedEvent("Date");
                }
            }
        }
    }

    /// <summary>
    /// A user's vehicle: an int Id, a Name and the owning UserId.
    /// </summary>
    public class Vehicle : ModelBase
    {
        private int _id;
        private string _name;
        private int _userId;

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChangedEvent("Id");
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // String != compares contents; setting null where the name is empty still raises,
                // since null and "" differ.
                if(_name != value)
                {
                    _name = value;
                    RaisePropertyChangedEvent("Name");
                }
            }
        }

        public int UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                // Raised only when the owner id actually changes.
                if(_userId != value)
                {
                    _userId = value;
                    RaisePropertyChangedEvent("UserId");
                }
            }
        }
    }
}
