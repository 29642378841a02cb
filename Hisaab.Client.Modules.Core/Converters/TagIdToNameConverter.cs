/*
 * Turns an integer tag id into that tag's name by asking the tag manager on every conversion;
 * non-integer values, null included, give an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Hisaab.Business.Interfaces;
using CommonServiceLocator;

namespace Hisaab.Client.Modules.Core.Converters
{
	[ValueConversion(typeof(string), typeof(int))]
	public class TagIdToNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is int)
				return ServiceLocator.Current.GetInstance<ITagManager>().GetById((int)value).Name;
			return string.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Always 0, whatever the input.
			return 0;
		}
	}
}
