/*
 * Converts a flag into a settings window title for WPF binding. True gives the visitor-statistics
 * plugin name, and false or null gives the complete plugin name. Converting back is not supported.
 */
using Localization;
using System;
using System.Globalization;
using System.Windows.Data;

namespace FaceRecognition.Client.Configurator.Complete
{
    internal sealed class BoolToSettingsTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value is handled first and gets the same title as false, so an unset binding
            // still shows a title.
            if (value == null)
                return Strings.Plugins.FaceRecognitionComplete.PluginName;
            // Any non-null value must be a boxed bool, or the cast throws InvalidCastException.
            return (bool)value ? Strings.Plugins.FaceRecognitionVisitorStatistics.PluginName : Strings.Plugins.FaceRecognitionComplete.PluginName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
