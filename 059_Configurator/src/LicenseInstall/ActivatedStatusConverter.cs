/*
 * Maps a boolean to one of two localized key-status texts for WPF binding: true gives the
 * activated text, false the not-activated text, and converting back always yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Localization.Strings.Configurator;

namespace Configurator.LicenseInstall
{
    internal class ActivatedStatusConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or not a bool.
            if ((bool)value)
                return LicenseInstallWindow.KeyActivated;
            return LicenseInstallWindow.KeyNotActivated;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
