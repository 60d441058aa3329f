namespace FaceRecognition.Client.Report
{
    /// <summary>The face report's settings control (FaceReportSettingsVm).</summary>
    internal partial class FaceReportSettings
    {
        public FaceReportSettings()
        {
            InitializeComponent();
        }
    }
}
