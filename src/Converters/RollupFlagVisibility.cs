/*
 * Decides whether a grid column's rollup flag shows for a group of comparison rows. It maps the
 * column's position to a cell index and scans the group's rows at that index. The first column is
 * static, so value cells start one column later.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obrotro.GroupPolicy.ToStudioUI.TabViews.ViewModels;

namespace Obrotro.GroupPolicy.ToStudioUI.Converters
{
    public class RollupFlagVisibility : IMultiValueConverter
    {
        private const int StaticColumnOffset = 1;

        /// <summary>
        /// 	Determine if the rollup flag of a column should be visible for a group
        /// </summary>
        /// <param name="values">0 = CurrentColumn, 1 = ColumnsCollection, 2 = CollectionViewGroup</param>
        /// <returns>Visibility</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var currentColumn = values[0] as GridViewColumn;
            var columnsCollection = values[1] as GridViewColumnCollection;
            var group = values[2] as CollectionViewGroup;
            
            // Until every binding has supplied a value of the expected type, the flag stays
            // visible.
            if (currentColumn == null || columnsCollection == null || group == null)
                return Visibility.Visible;

            var cellIndex = ColumnToValueCellIndex(currentColumn, columnsCollection);

            // If we aren't a value column, hide the widget
            if (cellIndex < 0)
                return Visibility.Hidden;

            // Rows are checked in order and the first deciding cell wins: a default-column cell
            // hides the flag, and a configured cell shows it. If no row decides, the flag stays
            // hidden.
            foreach (ComparisonGroup item in group.Items)
            {
                var cell = item.Cells[cellIndex];
                if (cell.IsDefaultColumn)
                    return Visibility.Hidden;

                if (cell.IsConfigured)
                    return Visibility.Visible;
            }

            return Visibility.Hidden;
        }

        /// <summary>
        /// Example: the column at position 3 maps to cell 2. The static first column maps to -1,
        /// and a column missing from the collection gives -2.
        /// </summary>
        private static int ColumnToValueCellIndex(GridViewColumn column, GridViewColumnCollection columnCollection)
        {
            return columnCollection.IndexOf(column) - StaticColumnOffset;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
