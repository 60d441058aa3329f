/*
 * One-way multi-binding converter that joins an action's name and description into one label.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Configurator.TabAutomation.TabSchedule.Action
{
    internal class ActionVmToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            // Only the first two values are read; extra values are ignored. The direct casts
            // require both to be strings or null.
            if (values.Length < 2)
            {
                throw new ArgumentException("The length of the array values must be 2.");
            }

            var name = (string) values[0];
            var description = (string) values[1];

            // For example, name "Send" with description "mail" gives "Send [mail]". An empty
            // description gives just the name, and a null name gives "".
            if (!string.IsNullOrEmpty(description))
            {
                return name + " [" + description + "]";
            }

            return name ?? "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
