/*
 * Binding converter that shows a direction code as localized text. Null, or any code other than 0,
 * -1 or 1, gives an empty string, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PlateRecognition.Client.Common
{
    public class IntToDirectionConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            // The value must be a boxed int; any other type makes the cast throw
            // InvalidCastException.
            if ((int)value == 0)
            {
                return Localization.Strings.AutoVPRSPlugin.Reports.DirectionUnknown;
            }
            if ((int)value == -1)
            {
                return Localization.Strings.AutoVPRSPlugin.Reports.DirectionOut;
            }
            if ((int)value == 1)
            {
                return Localization.Strings.AutoVPRSPlugin.Reports.DirectionIn;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
