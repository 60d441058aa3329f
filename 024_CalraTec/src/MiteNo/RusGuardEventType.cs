/*
 * Lists four event severity kinds, each tagged with a Description key string; values run from
 * Information as zero up to Alarm as three.
 */
using System.ComponentModel;

namespace MiteNo
{
    internal enum RusGuardEventType
    {
        [Description("Plugins.Integration.RusGuard.EventTypeCodes.Information")]
        Information,
        [Description("Plugins.Integration.RusGuard.EventTypeCodes.Warning")]
        Warning,
        [Description("Plugins.Integration.RusGuard.EventTypeCodes.Error")]
        Error,
        [Description("Plugins.Integration.RusGuard.EventTypeCodes.Alarm")]
        Alarm
    }
}
