/*
 * One-way converter that shows an element only when the bound width is more than 200.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Configurator
{
  public class WidthToVisibilityConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value == null)
      {
        return Visibility.Collapsed;
      }

      // The value must be a boxed double; exactly 200 still collapses.
      double width = (double)value;
      if (width > 200)
      {
        return Visibility.Visible;
      }
      else
      {
        return Visibility.Collapsed;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Only the width-to-visibility direction is supported.
      throw new NotSupportedException();
    }

    #endregion
  }
}
