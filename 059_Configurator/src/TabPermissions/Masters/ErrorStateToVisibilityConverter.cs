/*
 * Maps an ErrorState to a visibility: null or ErrorState.None give Collapsed, and every other
 * state gives Visible. ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Configurator.TabPermissions.Masters
{
    class ErrorStateToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Collapsed rather than Hidden, so no layout space is kept while there is no
                // error.
                return (ErrorState)value == ErrorState.None ? Visibility.Collapsed : Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
