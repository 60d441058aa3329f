/*
 * WPF binding converter that shows an error element only while there is an error. Any ErrorState
 * other than None maps to Visible, and None or a null value maps to Collapsed. ConvertBack returns
 * null, so the binding works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Configurator.PermissionsEditor.Masters
{
    public class ErrorStateToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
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
