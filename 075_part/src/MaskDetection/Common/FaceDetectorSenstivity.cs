using System.ComponentModel;

namespace MaskDetection.Common
{
    /// <summary>How readily the face detector takes a region for a face, least to most sensitive.</summary>
    public enum FaceDetectorSenstivity
    {
        [Description("Plugins.QueueCounter.GUI.SensitivityMin")]
        Minimum,
        [Description("Plugins.QueueCounter.GUI.SensitivityLow")]
        Low,
        [Description("Plugins.QueueCounter.GUI.SensitivityMedium")]
        Medium,
        [Description("Plugins.QueueCounter.GUI.SensitivityHigh")]
        High,
        [Description("Plugins.QueueCounter.GUI.SensitivityMax")]
        Maximum,
    }
}
