/*
 * Derived view models route their property setters through Set, which raises PropertyChanging
 * before the field is stored and PropertyChanged after, so listeners see both sides of a change.
 * Each event is skipped when it has no subscribers. CloseView looks for an open window whose
 * DataContext is this instance.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Hisaab.Client.Common.BaseClasses
{
    /// <summary>
    /// Base of every view model: change notification, a title, and closing the window that shows it.
    /// </summary>
    public class ViewModelBase : DependencyObject, INotifyPropertyChanged, INotifyPropertyChanging
    {
        private string _title;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public string Title
        {
            get { return _title; }
            set { Set(ref _title, value, "Title"); }
        }

        public virtual void RaisePropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Closes the window whose DataContext is this view model, if one is open.
        /// </summary>
        public virtual void CloseView()
        {
            // Without a running WPF Application there are no windows to search, so the call does
            // nothing.
            if (Application.Current == null)
            {
                return;
            }

            // DataContext is compared by reference, so only a window bound to this exact instance
            // matches; if several match, the first in Application.Windows order closes.
            var window = Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.DataContext == this);
            if (window != null)
            {
                window.Close();
            }
        }

        protected void RaisePropertyChangingEvent(string propertyName)
        {
            if (PropertyChanging == null)
            {
                return;
            }

            PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Both events fire on every call, even when value equals the field; TabViewModel.IsActive
        /// compares first because a repeat there would also raise IsActiveChanged.
        /// </summary>
        protected void Set<T>(ref T field, T value, string propertyName)
        {
            RaisePropertyChangingEvent(propertyName);
            field = value;
            RaisePropertyChangedEvent(propertyName);
        }
    }
}
