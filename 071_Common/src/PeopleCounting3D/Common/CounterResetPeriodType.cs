using System.ComponentModel;

namespace PeopleCounting3D.Common
{
    /// <summary>
    /// Values run from 0 with no gaps: the settings window lists them by index.
    /// </summary>
    public enum CounterResetPeriodType
    {
        [Description("GUI.Tracker.ResetsList.ResetPeriods.Once")]
        Once = 0,
        [Description("GUI.Tracker.ResetsList.ResetPeriods.Hourly")]
        Hourly,
        [Description("GUI.Tracker.ResetsList.ResetPeriods.Daily")]
        Daily,
        [Description("GUI.Tracker.ResetsList.ResetPeriods.Weekly")]
        Weekly
    }
}
