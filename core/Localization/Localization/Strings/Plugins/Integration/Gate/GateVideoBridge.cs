namespace Localization.Strings.Plugins.Integration.Gate
{
    /// <summary>
    /// The code reads GateVideoBridge both as a table (GateVideoBridge.ProgramName) and as the place of
    /// tables (GateVideoBridge.TrayContextMenu, GateVideoBridge.Settings.ConnectionSettings.ConnectionChecking);
    /// its tables are in Strings/Plugins/Integration/Gate/GateVideoBridgeTables and this class joins them.
    /// </summary>
    public class GateVideoBridge : GateVideoBridgeTables.Main
    {
        public class TrayContextMenu : GateVideoBridgeTables.TrayContextMenu
        {
        }

        public class Settings
        {
            public class ConnectionSettings
            {
                public class ConnectionChecking : GateVideoBridgeTables.ConnectionChecking
                {
                }
            }
        }
    }
}
