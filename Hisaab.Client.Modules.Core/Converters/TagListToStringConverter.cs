/*
 * One-way WPF value converter that turns a sequence of tags into a single display string of their
 * names. Depending on AppendWithComma, names are either joined as "a, b" or placed one per line.
 * Any input that is not a tag sequence, including null, becomes an empty string.
 */
namespace Hisaab.Client.Modules.Core.Converters
{
    using Hisaab.Client.Model;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Windows.Data;

    [ValueConversion(typeof(IEnumerable<Tag>), typeof(string))]
    public class TagListToStringConverter : IValueConverter
    {
        public bool AppendWithComma { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<Tag>)
            {
                var result = new StringBuilder();

                foreach (var item in (value as IEnumerable<Tag>))
                {
                    if (AppendWithComma)
                    {
                        // With tags a and b this builds "a, b, "; Trim then gives "a, b," and
                        // Trim(',') gives "a, b". A comma at either end of a name would also be
                        // stripped.
                        result.AppendFormat("{0}, ", item.Name);
                    }
                    else
                    {
                        // Each name is followed by a line break, so the result keeps a trailing
                        // newline; an empty sequence yields an empty string.
                        result.AppendLine(item.Name);
                    }
                }

                if (AppendWithComma)
                {
                    return result.ToString().Trim().Trim(',');
                }

                return result.ToString();
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must be one-way, because writing a value back throws.
            throw new NotImplementedException();
        }
    }
}
