namespace Localization.Strings.Configurator
{
    /// <summary>
    /// The code reads ServerSettingsEditor both as a table (ServerSettingsEditor.ServerUnavailable) and as
    /// the place of tables (ServerSettingsEditor.WatchdogSettings.OK); its tables are in
    /// Strings/Configurator/ServerSettingsEditorTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class ServerSettingsEditor : ServerSettingsEditorTables.Main
    {
        public class WatchdogSettings : ServerSettingsEditorTables.WatchdogSettings
        {
        }

        public class SslCertificateSettings : ServerSettingsEditorTables.SslCertificateSettings
        {
        }
    }
}
