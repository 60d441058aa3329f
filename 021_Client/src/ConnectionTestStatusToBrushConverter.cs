/*
 * Picks the brush for a connection test status: an in-progress or successful test gets the blue
 * theme brush and any other status gets the orange one. ConvertBack throws, so the binding can
 * only go one way.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using GUISDK.Themes;
using Lanviza.Client.Settings.GeneralSettings;

#endregion

[SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse")]
internal class ConnectionTestStatusToBrushConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // A null or non-status value falls back to the enum's default value and then goes through
        // the switch like any other status.
        var status = (value as ConnectionTestStatus?) ?? default;

        switch (status)
        {
            case ConnectionTestStatus.InProgress:
            case ConnectionTestStatus.TestSuccessful:
                return StyleDictionary.BlueBrush;
            default:
                return StyleDictionary.OrangeBrush;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
