/*
 * Binds a group of radio buttons to a single VodiMotiondir. Each button's ConverterParameter is
 * its own direction, and the button is checked when that direction equals the bound value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using AutoVPRSPlugin.Util;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor.DirectionEditor
{
    class RadioButtonToVodiMotionDirConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both the value and the parameter must be VodiMotiondir values; a parameter given as
            // a plain string in XAML fails the cast.
            VodiMotiondir dir = (VodiMotiondir)value;
            if (((VodiMotiondir)parameter).Equals(dir))
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The direction of the checked button becomes the bound value.
            if (value is bool && (bool)value)
                return (VodiMotiondir)parameter;
            // When a button is unchecked, DoNothing leaves the source unchanged, so clearing it
            // does not overwrite the direction just selected.
            return Binding.DoNothing;
        }
    }
}
