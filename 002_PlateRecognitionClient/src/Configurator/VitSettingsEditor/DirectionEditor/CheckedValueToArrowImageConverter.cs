/*
 * Converts a boolean checked state into the pack URI of the selected or unselected arrow image,
 * for one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor.DirectionEditor
{
    internal class CheckedValueToArrowImageConverter : IValueConverter
    {
        const string ArrowSelect ="pack://application:,,,/PlateRecognition.Client;component/Common/Images/arrow_select.png";
        const string ArrowNoSelect = "pack://application:,,,/PlateRecognition.Client;component/Common/Images/arrow_no_select.png";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws if the value is null or not a bool.
            bool dirChecked = (bool)value;

            if (dirChecked == false)
                return new Uri(ArrowNoSelect);

            return new Uri(ArrowSelect);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Because ConvertBack throws, bindings that use this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
