using System.ComponentModel;

namespace PaxtonPlugin
{
    /// <summary>The kind of event the plug-in raises; it subscribes to live events only.</summary>
    internal enum ServerEventType
    {
        [Description("Plugins.Integration.Paxton.ServerEventTypes.LiveEvents")]
        LiveEvents = 0
    }

    /// <summary>What a live event is about.</summary>
    internal enum PaxtonEventType
    {
        [Description("Plugins.Integration.Paxton.EventTypes.Unknown")]
        Unknown = 0,
        [Description("Plugins.Integration.Paxton.EventTypes.AccessPermitted")]
        AccessPermitted = 20,
        [Description("Plugins.Integration.Paxton.EventTypes.AccessDenied")]
        AccessDenied = 23,
        [Description("Plugins.Integration.Paxton.EventTypes.DoorOpened")]
        DoorOpened = 47,
        [Description("Plugins.Integration.Paxton.EventTypes.DoorForced")]
        DoorForced = 93
    }

    /// <summary>The detail of a live event's kind.</summary>
    internal enum PaxtonEventSubType
    {
        [Description("Plugins.Integration.Paxton.EventSubTypes.None")]
        None = 0,
        [Description("Plugins.Integration.Paxton.EventSubTypes.ByToken")]
        ByToken = 1,
        [Description("Plugins.Integration.Paxton.EventSubTypes.ByOperator")]
        ByOperator = 2,
        [Description("Plugins.Integration.Paxton.EventSubTypes.OutsideTimeZone")]
        OutsideTimeZone = 3
    }
}
