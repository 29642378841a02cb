using System;
using System.Windows.Media;

namespace Hisaab.Client.Common.BaseClasses
{
    /// <summary>
    /// Base of the view models of the navigation pane's entries: large and small images, and the URI the entry
    /// last navigated to.
    /// </summary>
    public class NavigationViewModel : ViewModelBase
    {
        private ImageSource _image;
        private ImageSource _imageSmall;
        private Uri _lastNavigatedUri;

        public ImageSource Image
        {
            get { return _image; }
            set { Set(ref _image, value, "Image"); }
        }

        public ImageSource ImageSmall
        {
            get { return _imageSmall; }
            set { Set(ref _imageSmall, value, "ImageSmall"); }
        }

        public Uri LastNavigatedUri
        {
            get { return _lastNavigatedUri; }
            set { Set(ref _lastNavigatedUri, value, "LastNavigatedUri"); }
        }
    }
}
