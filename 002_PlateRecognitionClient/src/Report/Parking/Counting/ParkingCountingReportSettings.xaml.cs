namespace PlateRecognition.Client.Report.Parking.Counting
{
    /// <summary>
    /// The counting report's settings panel (its view model is ParkingCountingReportSettingsVm).
    /// </summary>
    internal partial class ParkingCountingReportSettings
    {
        public ParkingCountingReportSettings()
        {
            InitializeComponent();
        }
    }
}
