/*
 * Base for the client models, implementing the changing and changed notification events;
 * subclasses raise them by property name, and IgnorePropertyChangeEvents can mute both at once.
 */
using System;
using System.ComponentModel;

namespace Hisaab.Client.Model
{
    public class ModelBase : INotifyPropertyChanged, INotifyPropertyChanging
    {
        private bool _dirty;

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        #endregion

        #region Properties

        /// <summary>
        /// Raises its event on every assignment, even when the value is unchanged.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                _dirty = value;
                RaisePropertyChangedEvent("Dirty");
            }
        }

        /// <summary>
        /// When true, both raise methods return early, so setters still store values without
        /// notifying anyone; internal, so only this assembly can set it.
        /// </summary>
        internal virtual bool IgnorePropertyChangeEvents { get; set; }

        /// <summary>
        /// Private setter, never set here, so it stays false unless a subclass overrides the
        /// getter.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// A missing name throws only when ThrowOnInvalidPropertyName is true; otherwise the call
        /// has no effect.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real, 
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                var msg = "Invalid property name: " + propertyName;

                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }

        public virtual void RaisePropertyChangedEvent(string propertyName)
        {
            if (IgnorePropertyChangeEvents)
            {
                return;
            }

            // With no subscribers it returns before allocating event arguments.
            if (PropertyChanged == null)
            {
                return;
            }

            var args = new PropertyChangedEventArgs(propertyName);

            PropertyChanged(this, args);
        }

        public virtual void RaisePropertyChangingEvent(string propertyName)
        {
            if (IgnorePropertyChangeEvents)
            {
                return;
            }

            if (PropertyChanging == null)
            {
                return;
            }

            var args = new PropertyChangingEventArgs(propertyName);

            PropertyChanging(this, args);
        }

        #endregion
    }
}
