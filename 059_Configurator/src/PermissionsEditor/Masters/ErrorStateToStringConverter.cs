/*
 * WPF binding converter that turns an ErrorState into a localized message. EmptyName and
 * NameAlreadyExist each get their own string, and null, None or any other state gives an empty
 * string. ConvertBack always returns null, so the binding works one way only.
 */
using Strings = Localization.Strings.Configurator.PermissionsEditor;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Configurator.PermissionsEditor.Masters
{
    public class ErrorStateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                switch ((ErrorState)value)
                {
                    case ErrorState.EmptyName:
                        return Strings.GroupNameIsEmpty;
                    case ErrorState.NameAlreadyExist:
                        return Strings.GroupNameIsAlreadyExist;
                }
            }
            // Reached for a null value and for any state not listed above, so the bound text shows
            // nothing.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
