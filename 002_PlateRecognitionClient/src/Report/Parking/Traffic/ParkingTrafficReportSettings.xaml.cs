/*
 * Code-behind for the user control that holds the parking traffic report settings, declared in
 * XAML.
 */
namespace PlateRecognition.Client.Report.Parking.Traffic
{
    /// <summary>
    ///     Логика взаимодействия для ParkingTrafficReportSettings.xaml
    /// </summary>
    internal partial class ParkingTrafficReportSettings : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public ParkingTrafficReportSettings()
        {
            // Without this call the control shows none of its XAML content.
            this.InitializeComponent();
        }
    }
}
