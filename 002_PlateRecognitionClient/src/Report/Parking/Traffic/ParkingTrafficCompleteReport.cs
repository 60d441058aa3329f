/*
 * Declares a traffic report whose only own member is a fixed plugin identifier; all other behavior
 * comes from BaseParkingTrafficReport.
 */
using Gardalor.GUI.Reports;
using Localization;
using System;

namespace PlateRecognition.Client.Report.Parking.Traffic
{
    [ReportLocalizedName("AutoVPRSPlugin.Reports.TrafficReportCompleteTitle")]
	[ReportAttachToPlugin("B102C212-4E53-3BA0-83A3-E761274BCBA9")]
	internal class ParkingTrafficCompleteReport : BaseParkingTrafficReport
	{
        public override Guid PluginId
	    {
            get
            {
                // Parsed on every read, from the same string the ReportAttachToPlugin attribute
                // uses.
                return Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9");
            }
	    }
    }
}
