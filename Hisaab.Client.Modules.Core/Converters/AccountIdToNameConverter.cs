using System;
using System.Globalization;
using System.Windows.Data;
using Hisaab.Business.Interfaces;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Converters
{
    /// <summary>
    /// Converter between account id and account name
    /// </summary>
    [ValueConversion(typeof(string), typeof(int))]
    public class AccountIdToNameConverter : IValueConverter
    {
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
            // Any non-int value shows as an empty string. The account is looked up on every
            // conversion, and the name is read from the result directly.
            return value is int ? ServiceLocator.Current.GetInstance<IAccountManager>().GetById((int)value).Name : string.Empty;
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
            // Any non-string value maps back to id zero. The account is looked up by its exact
            // name, and the id is read from the result directly.
            return value is string ? ServiceLocator.Current.GetInstance<IAccountManager>().GetByName(value.ToString()).AccountId : 0;
        }

        #endregion
    }
}
