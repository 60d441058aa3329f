namespace Localization.Strings.Plugins.Integration.ZkBioSecurity
{
    /// <summary>
    /// The code reads ZkBioSecurity.Events both as a table (Events.EventTitle) and as the place of a
    /// table (Events.UnifiedLog.Device); its tables are in
    /// Strings/Plugins/Integration/ZkBioSecurity/EventsTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class Events : EventsTables.Main
    {
        public class UnifiedLog : EventsTables.UnifiedLog
        {
        }
    }
}
