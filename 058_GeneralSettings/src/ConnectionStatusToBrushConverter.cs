/*
 * Picks a brush for a connection test status in WPF binding: in-progress and successful tests show
 * blue, and every other status shows orange. Only one-way conversion is supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GUISDK.Themes;
using ZkBioSecurity.Settings.GeneralSettings;

internal class ConnectionStatusToBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null or non-status value becomes the enum's default value before the switch.
        var status = (value as ConnectionTestStatus?).GetValueOrDefault();
        switch (status)
        {
            case ConnectionTestStatus.InProgress:
            case ConnectionTestStatus.TestSuccessful:
                return StyleDictionary.BlueBrush;
            default:
                return StyleDictionary.OrangeBrush;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
