/*
 * Lists five detection quality levels in rising order, with implicit values 0 for Minimum through
 * 4 for Maximum.
 */
using System.ComponentModel;

namespace PlateRecognition.Client.Common
{
    public enum DetectionQuality
    {
        /// <summary>
        /// Descriptions hold dotted keys, not display text.
        /// </summary>
        [Description("AutoVPRSPlugin.WindowPluginSettings.QualityMin")]
        Minimum,
        [Description("AutoVPRSPlugin.WindowPluginSettings.QualityLow")]
        Low,
        [Description("AutoVPRSPlugin.WindowPluginSettings.QualityMedium")]
        Medium,
        [Description("AutoVPRSPlugin.WindowPluginSettings.QualityHigh")]
        High,
        [Description("AutoVPRSPlugin.WindowPluginSettings.QualityMax")]
        Maximum
    }
}
