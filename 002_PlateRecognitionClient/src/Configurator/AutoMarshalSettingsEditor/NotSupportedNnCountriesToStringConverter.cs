/*
 * WPF value converter that turns a list of countries into the name of the first selected country
 * the neural network does not support, or an empty string when there is none; it converts one way
 * only.
 */
using PlateRecognition.Common.Settings.AutoMarshal;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    internal class NotSupportedNnCountriesToStringConverter : IValueConverter
    {
        #region public functions
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, or a value of any other type, also yields an empty string.
            if (!(value is IReadOnlyList<CountryWithTemplates> countryList))
                return string.Empty;

            foreach (var countryWithTemplate in countryList)
                if (countryWithTemplate.IsSelected &&
                    !NeuralNetSupportedCountries.IsCountrySupported(countryWithTemplate.Country.Id))
                    return countryWithTemplate.Country.Name;

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
