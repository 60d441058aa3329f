namespace Localization.Strings.Plugins
{
    /// <summary>
    /// The code reads PeopleCounting both as a table (PeopleCounting.ZoneAlertMessage) and as the place of
    /// tables (PeopleCounting.GUI.Report.Total); a class and a namespace can't share a name, so its tables
    /// are in Strings/Plugins/PeopleCountingTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class PeopleCounting : PeopleCountingTables.Main
    {
        public class GUI
        {
            public class Report : PeopleCountingTables.GUI.Report
            {
            }
        }
    }
}
