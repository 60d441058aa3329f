/*
 * WPF value converter between enum values and their GetDescription text. Input that is not an enum
 * shows as an empty string, and text that matches no member converts back to null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PeopleCounting3D.Client.GUI
{
	internal sealed class EnumConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is Enum))
			{
				return "";
			}

			var values = Enum.GetValues(value.GetType());

			foreach (Enum enumValue in values)
			{
				if (value.Equals(enumValue))
				{
					return enumValue.GetDescription();
				}
			}

			return "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;

			var values = Enum.GetValues(targetType);
			foreach (Enum en in values)
			{
				// Uses an exact string match; if descriptions repeat, the first member enumerated
				// wins.
				if (value.ToString() == en.GetDescription())
				{
					return en;
				}
			}
			return null;
		}
	}
}
