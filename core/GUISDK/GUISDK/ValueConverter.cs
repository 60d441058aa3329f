using System;
using System.Globalization;
using System.Windows.Data;

namespace GUISDK
{
    /// <summary>
    /// A one-way binding converter with typed input and output: the derived class writes only the
    /// conversion. A value that is not of the input type converts as the input type's default.
    /// </summary>
    public abstract class ValueConverter<TValue, TResult> : IValueConverter
    {
        protected abstract TResult Convert(TValue value);

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value is TValue typed ? typed : default(TValue));
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
