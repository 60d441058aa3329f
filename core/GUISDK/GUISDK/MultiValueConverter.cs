using System;
using System.Globalization;
using System.Windows.Data;

namespace GUISDK
{
    /// <summary>
    /// A one-way multi-binding converter of two typed values: the derived class writes only the
    /// conversion. A value that is not of its type converts as the type's default.
    /// </summary>
    public abstract class MultiValueConverter<TValue1, TValue2, TResult> : IMultiValueConverter
    {
        protected abstract TResult Convert(TValue1 value1, TValue2 value2);

        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var value1 = values.Length > 0 && values[0] is TValue1 first ? first : default(TValue1);
            var value2 = values.Length > 1 && values[1] is TValue2 second ? second : default(TValue2);
            return Convert(value1, value2);
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
