using System.ComponentModel;

namespace HoneywellProWatchPlugin.ProWatchDataObjects
{
    /// <summary>The state of an event's card; an event without a card has None.</summary>
    internal enum PwCardStatus
    {
        [Description("Plugins.Integration.HoneywellProWatch.CardStatuses.None")]
        None = 0,
        [Description("Plugins.Integration.HoneywellProWatch.CardStatuses.Active")]
        Active = 1,
        [Description("Plugins.Integration.HoneywellProWatch.CardStatuses.Disabled")]
        Disabled = 2,
        [Description("Plugins.Integration.HoneywellProWatch.CardStatuses.Lost")]
        Lost = 3,
        [Description("Plugins.Integration.HoneywellProWatch.CardStatuses.Expired")]
        Expired = 4
    }
}
