/*
 * Holds one filter string as plugin report settings; AutoMarshallCarReport.Initialize casts its
 * settings argument to this type.
 */
using Gardalor.GUI.Reports;

namespace PlateRecognition.Client.Report
{
    class CarPluginReportSettings : IPluginReportSettings
    {
        public string FilterString { get; }

        public CarPluginReportSettings( string filterString)
        {
            FilterString = filterString;
        }
    }
}
