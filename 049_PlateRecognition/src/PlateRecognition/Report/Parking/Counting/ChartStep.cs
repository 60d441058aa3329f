using System.ComponentModel;

namespace PlateRecognition.Report.Parking.Counting
{
	/// <summary>
	/// Шаг графика
	/// </summary>
	public enum ChartStep
	{
		/// <summary>
		/// Минута
		/// </summary>
		[Description("GUI.Report.TimePreset.Minute")]
		Minute,
		/// <summary>
		/// The description key is borrowed from another plugin's resources, so renaming that key
		/// breaks this label.
		/// </summary>
		[Description("Plugins.AbandonedObject.DetectionTme10min")]
		TenMinutes,
		/// <summary>
		/// Час
		/// </summary>
		[Description("GUI.Report.TimePreset.Hour")]
		Hour,
		/// <summary>
		/// День
		/// </summary>
		[Description("GUI.Report.TimePreset.Day")]
		Day,
		/// <summary>
		/// Месяц
		/// </summary>
		[Description("GUI.Report.TimePreset.Mounth")]
		Month
	}
}
