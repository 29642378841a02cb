/*
 * A titled, observable list of monthly totals for one account's history; a Title change is
 * reported through the collection's own PropertyChanged event, alongside its Count and item
 * notifications.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    public class AccountHistoryData : ObservableCollection<AccountMonthlyTotal>
    {
        private string _title;

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Title"));
                }
            }
        }
    }
}
