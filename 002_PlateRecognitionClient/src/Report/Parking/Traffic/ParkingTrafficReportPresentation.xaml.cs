/*
 * Code-behind for the parking traffic report view, whose content is declared in XAML.
 */
namespace PlateRecognition.Client.Report.Parking.Traffic
{
    /// <summary>
    ///     Логика взаимодействия для ParkingTrafficReportPresentation.xaml
    /// </summary>
    internal partial class ParkingTrafficReportPresentation
    {
        public ParkingTrafficReportPresentation()
        {
            // Without this call the view shows none of its XAML content.
            this.InitializeComponent();
        }
    }
}
