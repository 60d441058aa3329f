/*
 * Code-behind for the counting chart view; the report sets its DataContext to the presentation
 * view model.
 */
using System.Windows.Controls;

namespace PlateRecognition.Client.Report.Parking.Counting
{
    /// <summary>
    /// Логика взаимодействия для ParkingCountingReportPresentation.xaml
    /// </summary>
    internal partial class ParkingCountingReportPresentation
    {
        public ParkingCountingReportPresentation()
        {
            InitializeComponent();
        }
    }
}
