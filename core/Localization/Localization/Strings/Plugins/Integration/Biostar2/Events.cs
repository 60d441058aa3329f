namespace Localization.Strings.Plugins.Integration.Biostar2
{
    /// <summary>
    /// The code reads Biostar2.Events both as a table (Events.EventName) and as the place of a table
    /// (Events.UnifiedLog.Device); a class and a namespace can't share a name, so its tables are in
    /// Strings/Plugins/Integration/Biostar2/EventsTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class Events : EventsTables.Main
    {
        public class UnifiedLog : EventsTables.UnifiedLog
        {
        }
    }
}
