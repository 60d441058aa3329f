/*
 * Turns a bool into a localized key type label for WPF bindings: true gives the network key label
 * and false gives the local key label.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Configurator.LicenseInstall
{
	internal class BoolToLocalizedKeyTypeStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The unboxing cast needs a boxed bool: null throws NullReferenceException and any
			// other type throws InvalidCastException.
			if ((bool) value)
			{
				return Localization.Strings.Configurator.LicenseInstallWindow.NetworkKeyType;
			}

			return Localization.Strings.Configurator.LicenseInstallWindow.LocalKeyType;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Editing a label cannot map back to a bool, so this gives an empty string whatever it
			// is passed.
			return string.Empty;
		}
	}
}
