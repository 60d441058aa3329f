/*
 * Pairs a camera name with CSV text, both stored as given and read-only afterwards.
 */
namespace Gardalor.ScheduledReports.ReportResults
{
    public class CsvReport
    {
        public CsvReport(string cameraName, string csvString)
        {
            this.CameraName = cameraName;
            this.CsvString = csvString;
        }
        public string CameraName { get; }
        public string CsvString { get; }
    }
}
