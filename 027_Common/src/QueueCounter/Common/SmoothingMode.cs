/*
 * Smoothing choices numbered 0 to 4, with None as 0 and the rest as fixed intervals of 10 to 60
 * seconds; each Description is a localization key.
 */
using System.ComponentModel;

namespace QueueCounter.Common
{
    public enum SmoothingMode
    {
        [Description("Plugins.QueueCounter.GUI.SmoothingDisabled")]
        None = 0,
        [Description("Plugins.QueueCounter.GUI.Interval10Sec")]
        Interval10Sec,
        [Description("Plugins.QueueCounter.GUI.Interval15Sec")]
        Interval15Sec,
        [Description("Plugins.QueueCounter.GUI.Interval30Sec")]
        Interval30Sec,
        [Description("Plugins.QueueCounter.GUI.Interval60Sec")]
        Interval60Sec
    }
}
