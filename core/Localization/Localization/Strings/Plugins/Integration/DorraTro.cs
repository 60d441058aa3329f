namespace Localization.Strings.Plugins.Integration
{
    /// <summary>
    /// The code reads DorraTro both as a table (DorraTro.PluginName) and as the place of tables
    /// (DorraTro.Events.EventName); a class and a namespace can't share a name, so its tables are in
    /// Strings/Plugins/Integration/DorraTroTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class DorraTro : DorraTroTables.Main
    {
        public class Events : DorraTroTables.Events
        {
        }
    }
}
