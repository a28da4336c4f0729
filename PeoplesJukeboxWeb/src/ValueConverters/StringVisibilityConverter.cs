/*
 * Binds any value to visibility. Null or empty text collapses the element and anything else shows
 * it: "" gives Collapsed, while 0, read through ToString as "0", gives Visible.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace PeoplesJukebox.Web.ValueConverters
{
    public class StringVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null || string.IsNullOrEmpty(value.ToString()) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported; UnsetValue tells the binding there is no value.
            return DependencyProperty.UnsetValue;
        }

        #endregion
    }
}
