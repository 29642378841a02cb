/*
 * A user's tag with id and name; setters always notify, and the validation indexer records its
 * latest result in Error.
 */
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    public class Tag : ModelBase, IDataErrorInfo
    {
        private int _tagId;
        private string _name;
        private int _userId;
        /// <summary>
        /// Written only by the indexer, so Error reflects whichever column was validated last.
        /// </summary>
        private string _error;
        public int TagId
        {
            get { return _tagId; }
            set 
            { 
                _tagId = value;
                RaisePropertyChangedEvent("TagId");
            }
        }
        public string Name
        {
            get { return _name; }
            set 
            {
                _name = value;
                RaisePropertyChangedEvent("Name");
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
                _userId = value;
                RaisePropertyChangedEvent("UserId");
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return _error; }
        }

        public string this[string columnName]
        {
            get 
            {
                string message = null;
                // Only Name is checked. Example: a blank Name queried as "Name" sets Error to
                // "Name is required"; a later query for "UserId" resets it to null.
                if(columnName == "Name" && string.IsNullOrWhiteSpace(this.Name))
                {
                    message = "Name is required";
                }
                _error = message;
                return message; 
            }
        }

        #endregion
    }
}
