/*
 * Turns an ErrorState into the message shown for a name error. None, null and any other state give
 * an empty string. ConvertBack returns null, so the converter only supports one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.TabPermissions.Masters
{
    public class UsersErrorStateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                switch ((ErrorState)value)
                {
                    case ErrorState.EmptyName: return PermissionsEditorStrings.UserNameIsEmpty;
                    case ErrorState.NameAlreadyExist: return PermissionsEditorStrings.UserNameAlradyExist;
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
