namespace Hisaab.Client.Modules.Core.Converters
{
    #region Using Directives

    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    #endregion Using Directives

    /// <summary>
    /// Image converter for account type
    /// </summary>
    [ValueConversion(typeof(ImageSource), typeof(int))]
    public class AccountTypeImageConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets a value indicating whether [use large icon].
        /// </summary>
        /// <value><c>true</c> if [use large icon]; otherwise, <c>false</c>.</value>
        public bool UseLargeIcon { get; set; }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only int values pick an icon: 1 account, 2 credit card, 3 user, 4 web; any other int
            // gets the closed or disabled icon.
            if (value is int)
            {   
                int index = (int)value;
                // UseLargeIcon chooses the 32-pixel set over the 16-pixel set; it is set on the
                // converter resource, not per binding.
                if (UseLargeIcon)
                {
                    switch (index)
                    {
                        case 1:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/Account.png"));
                        case 2:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/creditcard.png"));
                        case 3:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/user.png"));
                        case 4:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/web.png"));
                        default:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/32/AccountClose.png"));
                    }
                }
                else
                {
                    switch (index)
                    {
                        case 1:
                            return
                                new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Account.png"));
                        case 2:
                            return
                               new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/creditcard.png"));
                        case 3:
                            return
                               new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/user.png"));
                        case 4:
                            return
                               new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/web.png"));
                        default:
                            return
                              new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/accountDisable.png"));
                    }
                }
            }
            else
            {
                // Non-int input, including null, yields an empty string, which an image binding
                // cannot use, so no icon is shown.
                return string.Empty;
            }
        }


        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion back is not supported in practice; it always returns 0 whatever the
            // image.
            return 0;
        }
    }
}
