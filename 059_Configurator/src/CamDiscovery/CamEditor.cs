using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Data;

namespace Configurator.CamDiscovery
{
	/// <summary>
	/// Converter from boolean to string value "Yes"/"No".
    /// Конвертер для отображения отметки в таблице определения  сетевых параметров
	/// </summary>
	public class BoolToYesNoConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
		    // A null or non-bool value throws on the cast.
		    return ((bool)value == true) ? Localization.Strings.Common.DialogYesValue : Localization.Strings.Common.DialogNoValue;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Display only; conversion back is not supported.
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Correct value rule for gateway address.
	/// </summary>
	class GatewayFieldValidationRule : ValidationRule
	{
		public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
		{
			// Anything that is not a string reaches the check as null.
			return new ValidationResult(IpHelper.IsValidGatewayField(value as string), null);
		}
	}

	/// <summary>
    /// Конфигурация изменения сетевых настроек
	/// </summary>
	class IpChangeConfiguration
	{
		/// <summary>
		/// Initialize DHCP mode.
		/// </summary>
		public IpChangeConfiguration()
		{
			// In DHCP mode all address fields stay null.
			IsDHCPMode = true;
		}

		/// <summary>
		/// Initialize Static mode.
		/// </summary>
		public IpChangeConfiguration(string ipAddress, string subNetMask, string gatewayAddress)
		{
			GatewayAddress = gatewayAddress;
			SubNetMask = subNetMask;
			EndAddress = "0.0.0.0";
			StartAddress = ipAddress;
		}

		/// <summary>
		/// Initialize address range mode.
		/// </summary>
		public IpChangeConfiguration(string startAddress, string endAddress, string subNetMask, string gatewayAddress)
		{
			GatewayAddress = gatewayAddress;
			SubNetMask = subNetMask;
			EndAddress = endAddress;
			StartAddress = startAddress;
		}

		/// <summary>
		/// Получить или установить состояние о том находится ли устройство в режиме IsDHCPMode или в режиме заданной настройки сети.
		/// </summary>
		public bool IsDHCPMode { get; private set; }

		/// <summary>
		/// получить или установить начальный адрес сетевой конфигурации.
		/// </summary>
		public string StartAddress { private set; get; }

		/// <summary>
		/// Получить или установить конечный адрес сетевой конфигурации.
		/// </summary>
		public string EndAddress { private set; get; }

		/// <summary>
		/// Получить или установить маску подсети.
		/// </summary>
		public string SubNetMask { private set; get; }

		/// <summary>
		/// Получить или установить шлюз.
		/// </summary>
		public string GatewayAddress { private set; get; }
	}
}
