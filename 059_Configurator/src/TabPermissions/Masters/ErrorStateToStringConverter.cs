/*
 * Turns a group-name ErrorState into the localized message for it. Null, None or any other
 * unlisted state gives an empty string, and ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.Masters
{
    class ErrorStateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The cast throws InvalidCastException if the bound value is not an ErrorState.
                // States without a case fall through to the empty string below.
                switch ((ErrorState)value)
                {
                    case ErrorState.EmptyName:
                        return PermissionsEditor.GroupNameIsEmpty;
                    case ErrorState.NameAlreadyExist:
                        return PermissionsEditor.GroupNameIsAlreadyExist;
                    case ErrorState.InvalidCharactersInName:
                        return PermissionsEditor.NameContainsInvalidCharacters;
                }
            }
            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
