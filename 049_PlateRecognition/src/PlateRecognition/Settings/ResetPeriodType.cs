using System.ComponentModel;

namespace PlateRecognition.Settings
{
	/// <summary>Период сброса треков</summary>
	public enum ResetPeriodType
	{
		/// <summary>Не сбрасывать</summary>
		[Description("GUI.Tracker.ZeroTimeSetterPCControl.ResetPeriodNoReset")]
		None,
		/// <summary>Каждые 12 часов</summary>
		[Description("GUI.Tracker.ZeroTimeSetterPCControl.ResetPeriod12Hour")]
		Hours12,
		/// <summary>Каждый день</summary>
		[Description("GUI.Tracker.ZeroTimeSetterPCControl.ResetPeriod1Day")]
		Days1,
		/// <summary>Каждую неделю</summary>
		[Description("GUI.Tracker.ZeroTimeSetterPCControl.ResetPeriod7Day")]
		Days7,
	}
}
