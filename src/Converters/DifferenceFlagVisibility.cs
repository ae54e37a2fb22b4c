using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Converters
{
    public class DifferenceFlagVisibility : IValueConverter
    {
        /// <summary>
        /// 	Shows the DifferenceFlag only when an item of the group is different
        /// </summary>
        /// <param name="value">Group of comparison rows</param>
        /// <returns>Visibility</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var group = value as CollectionViewGroup;

            // Hidden, not Collapsed, so the flag keeps its layout space.
            if (group == null)
                return Visibility.Hidden;

            // Any item that is not a ComparisonGroup makes the cast throw. An empty group shows
            // nothing.
            return group.Items.Cast<ComparisonGroup>().Any(x => x.IsDifferent) ? Visibility.Visible : Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
