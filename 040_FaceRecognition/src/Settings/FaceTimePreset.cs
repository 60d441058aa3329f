/*
 * Time filter presets with implicit values 0 to 3, from Zero through five seconds and thirty
 * seconds to one minute.
 */
using System.ComponentModel;

namespace FaceRecognition.Settings
{
	public enum FaceTimePreset
	{
		[Description("FaceRecognitionPlugin.SettingsWindow.NoTimeFilter")]
		Zero,
		[Description("Plugins.HeatMaps.GUI.Decay5Sec")]
		FiveSeconds,
		[Description("Plugins.HeatMaps.GUI.Decay30Sec")]
		ThirtySeconds,
		[Description("Plugins.HeatMaps.GUI.Decay1Min")]
		OneMinute
	}
}
