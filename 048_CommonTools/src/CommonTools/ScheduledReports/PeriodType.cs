/*
 * Enumerates the minute, hour and day units a period can use, each tagged with a Description
 * string.
 */
using System.ComponentModel;

namespace CommonTools.ScheduledReports {
    public enum PeriodType {
        [Description("Common.Action.Minutes")] Minute,
        [Description("Common.Action.Hours")] Hour,
        [Description("Common.Action.Days")] Day,
    }
}
