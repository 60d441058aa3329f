namespace Localization.Strings.Plugins.Integration.Lanviza
{
    /// <summary>
    /// The code reads Lanviza.Events both as a table (Events.EventName) and as the place of a table
    /// (Events.UnifiedLog.DeviceName); its tables are in Strings/Plugins/Integration/Lanviza/EventsTables
    /// (Main: its own keys) and this class joins them.
    /// </summary>
    public class Events : EventsTables.Main
    {
        public class UnifiedLog : EventsTables.UnifiedLog
        {
        }
    }
}
