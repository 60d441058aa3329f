namespace Localization.Strings
{
    /// <summary>
    /// The code reads Common both as a table (Common.MsgWrongAuthentificate) and as the place of tables
    /// (Common.Config.SecChannel); a class and a namespace can't share a name, so its tables are in
    /// Strings/CommonTables (Main: its own keys) and this class joins them: each nested class takes its
    /// table's texts by deriving from it.
    /// </summary>
    public class Common : CommonTables.Main
    {
        public class Action : CommonTables.Action
        {
        }

        public class Config
        {
            public class SecChannel : CommonTables.Config.SecChannel
            {
            }
        }

        public class Tracker
        {
            public class TrackerUtils : CommonTables.Tracker.TrackerUtils
            {
            }
        }
    }
}
