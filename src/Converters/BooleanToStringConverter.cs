/*
 * Maps a bool onto one of two configurable strings for one-way binding; converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obrotro.GroupPolicy.ToStudioUI.Converters
{
    public class BooleanToStringConverter : IValueConverter
    {
        /// <summary>
        /// Until they are set, for example from XAML, the outputs are "True" and "False".
        /// </summary>
        public BooleanToStringConverter()
        {
            TrueString = bool.TrueString;
            FalseString = bool.FalseString;
        }

        public string TrueString { get; set; }

        public string FalseString { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var sourceValue = value as bool?;

            // Anything but a boxed true gives FalseString, so null or a non-bool value such as
            // "yes" gives FalseString.
            return (!sourceValue.HasValue || !sourceValue.Value) ? FalseString : TrueString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
