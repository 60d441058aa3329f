/*
 * Five sensitivity levels with implicit values 0 to 4, so numeric order runs from Minimum to
 * Maximum; each level carries a description key.
 */
using System.ComponentModel;

namespace FaceRecognition.Settings
{
	public enum FaceDetectorSenstivity
	{
		[Description("Plugins.QueueCounter.GUI.SensitivityMin")]
		Minimum,
		[Description("Plugins.QueueCounter.GUI.SensitivityLow")]
		Low,
		[Description("Plugins.QueueCounter.GUI.SensitivityMed")]
		Medium,
		[Description("Plugins.QueueCounter.GUI.SensitivityHigh")]
		High,
		[Description("Plugins.QueueCounter.GUI.SensitivityMax")]
		Maximum
	}
}
