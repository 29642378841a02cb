using System.Windows;
using System.Windows.Media;

namespace Hisaab.Client.Common.BaseClasses
{
    /// <summary>
    /// Base of the view models shown in a window of their own, which takes its icon and resize mode from them.
    /// </summary>
    public class WindowViewModel : ViewModelBase
    {
        private ImageSource _icon;
        private ResizeMode _resizeMode = ResizeMode.CanResize;

        public ImageSource Icon
        {
            get { return _icon; }
            set { Set(ref _icon, value, "Icon"); }
        }

        public ResizeMode ResizeMode
        {
            get { return _resizeMode; }
            set { Set(ref _resizeMode, value, "ResizeMode"); }
        }
    }
}
