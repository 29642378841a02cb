using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Hisaab.Client.Model;

namespace Hisaab.Client.Modules.Core.Converters
{
    /// <summary>
    /// Converts a transaction type into its icon
    /// </summary>
    [ValueConversion(typeof(ImageSource), typeof(TransactionTypes))]
    public class TransactionTypeImageConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets a value indicating whether [use large icon].
        /// </summary>
        /// <value><c>true</c> if [use large icon]; otherwise, <c>false</c>.</value>
        public bool UseLargeIcon { get; set; }

        #region IValueConverter Members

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
            // Values that are not TransactionTypes, including null, fall through to return null.
            if (value is TransactionTypes)
            {
                // The large-icon branch uses the same 16-pixel images as the default branch, so
                // UseLargeIcon does not change the result.
                if(UseLargeIcon)
                {
                    var type = (TransactionTypes) value;
                    switch (type)
                    {
                        case TransactionTypes.Expanse:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/TransactionRed.png"));
                        case TransactionTypes.Income:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/TransactionGreen.png"));
                        case TransactionTypes.Transfer:
                            return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Transfer.png"));
                    }
                }

                // Any enum value not listed here also yields null, and the binding shows no image.
                switch ((TransactionTypes)value)
                {
                    case TransactionTypes.Expanse:
                        return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/TransactionRed.png"));
                    case TransactionTypes.Income:
                        return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/TransactionGreen.png"));
                    case TransactionTypes.Transfer:
                        return new BitmapImage(new Uri("Pack://application:,,,/Hisaab.Client.Common;component/Resources/Images/16/Transfer.png"));
                }
            }
            // Null tells WPF to use the target property's null value.
            return null;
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
            // Converting an image back always yields 0, whatever the input.
            return 0;
        }

        #endregion
    }
}
