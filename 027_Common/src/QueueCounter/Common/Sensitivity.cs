/*
 * Five sensitivity levels numbered 0 to 4; each Description holds a localization key for the UI
 * label, not the display text itself.
 */
using System.ComponentModel;

namespace QueueCounter.Common
{
    public enum Sensitivity
    {
        [Description("Plugins.QueueCounter.GUI.SensitivityMin")]
        Minimum = 0,
        [Description("Plugins.QueueCounter.GUI.SensitivityLow")]
        Low,
        [Description("Plugins.QueueCounter.GUI.SensitivityMed")]
        Medium,
        [Description("Plugins.QueueCounter.GUI.SensitivityHigh")]
        High,
        [Description("Plugins.QueueCounter.GUI.SensitivityMax")]
        Maximum,
    }
}
