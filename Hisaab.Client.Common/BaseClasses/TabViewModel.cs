using System;
using Microsoft.Practices.Prism;

namespace Hisaab.Client.Common.BaseClasses
{
    /// <summary>
    /// Base of the view models of tabs; the region tells it when its view becomes or stops being the active one.
    /// </summary>
    public class TabViewModel : ViewModelBase, IActiveAware
    {
        private bool _isActive;

        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get
            {
                return _isActive;
            }

            set
            {
                if (value != _isActive)
                {
                    Set(ref _isActive, value, "IsActive");
                    if (IsActiveChanged != null)
                    {
                        IsActiveChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
