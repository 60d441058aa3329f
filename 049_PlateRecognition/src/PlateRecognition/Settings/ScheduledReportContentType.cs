using System.ComponentModel;

namespace PlateRecognition.Settings
{
	/// <summary>
	/// Тип содержимого отчёта.
	/// </summary>
	public enum ScheduledReportContentType
	{
		/// <summary>
		/// Стандартный.
		/// </summary>
		[Description("AutoVPRSPlugin.Header")]
		Standard = 0,

		/// <summary>
		/// Парковка.
		/// </summary>
		[Description("AutoVPRSPlugin.Enums.ParkingTraffic")]
		ParkingTraffic = 1,

		/// <summary>
		/// Подсчёт автомобилей на парковке.
		/// </summary>
		[Description("AutoVPRSPlugin.Enums.ParkingCountingCars")]
		ParkingCountingCars = 2,
	}
}
