namespace Localization.Strings
{
    /// <summary>
    /// The code reads FaceRecognitionPlugin both as a table (FaceRecognitionPlugin.Groups) and as the
    /// place of tables (FaceRecognitionPlugin.Reports.Empty); a class and a namespace can't share a
    /// name, so its tables are in Strings/FaceRecognitionPluginTables (Main: its own keys) and this
    /// class joins them: each nested class takes its table's texts by deriving from it.
    /// </summary>
    public class FaceRecognitionPlugin : FaceRecognitionPluginTables.Main
    {
        public class Reports : FaceRecognitionPluginTables.Reports
        {
        }

        public class SettingsWindow : FaceRecognitionPluginTables.SettingsWindow
        {
        }

        public class Catalog : FaceRecognitionPluginTables.Catalog
        {
            public class FaceGroupsReport : FaceRecognitionPluginTables.FaceGroupsReport
            {
            }
        }

        public class Visualiser : FaceRecognitionPluginTables.Visualiser
        {
        }
    }
}
