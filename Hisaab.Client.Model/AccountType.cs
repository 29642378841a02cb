/*
 * A named account type keyed by an integer Id; both setters raise PropertyChanged only when the
 * value changes, so repeated assignments of the same Id or Name stay silent.
 */
namespace Hisaab.Client.Model
{
    public class AccountType : ModelBase
    {
        #region Fields

        private int _id;
        private string _name;
        #endregion

        #region Properties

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
                // String comparison is by content, not by instance.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChangedEvent("Name");
                }
            }
        }
        #endregion
    }
}
