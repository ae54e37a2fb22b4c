/*
 * Adds an indent, passed as the converter parameter, to a bound double width and clamps the result
 * at zero; any other target type gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obrotro.GroupPolicy.ToStudioUI.Converters
{
    public class LeftIndentableWidth : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Check target type is double nothing else
            if (targetType != typeof (double))
                return null;

            double indent;

            // The parameter is parsed with the invariant culture, and TryParse leaves indent at 0
            // when it is missing or unparsable. Example: value 120 with "-20" gives 100, and value
            // 10 with "-20" gives 0.
            double.TryParse((parameter != null) ? parameter.ToString() : null, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out indent);

            // Apply the indent
            return Math.Max(((double?) value ?? 0) + indent, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
