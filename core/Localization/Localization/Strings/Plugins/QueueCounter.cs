namespace Localization.Strings.Plugins
{
    /// <summary>
    /// The code reads QueueCounter both as a table (QueueCounter.QueueCounterPluginName) and as the place of
    /// tables (QueueCounter.GUI.Report.AggregatedData); a class and a namespace can't share a name, so its
    /// tables are in Strings/Plugins/QueueCounterTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class QueueCounter : QueueCounterTables.Main
    {
        public class GUI
        {
            public class Report : QueueCounterTables.GUI.Report
            {
            }
        }
    }
}
