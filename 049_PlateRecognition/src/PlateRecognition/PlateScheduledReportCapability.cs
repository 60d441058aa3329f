/*
 * Tells the scheduled-report system which output formats plate reports support, based on the
 * report's content type.
 */
using Gardalor.ScheduledReports;
using PlateRecognition.Settings;
using System.Collections.Generic;

namespace PlateRecognition
{
	public class PlateScheduledReportCapability : IScheduledReportCapability
	{
		public ScheduledReportContentType ScheduledReportContentType { get; set; }
		/// <summary>
		/// The list is worked out again on every read, so it follows any later change to
		/// ScheduledReportContentType.
		/// </summary>
		public IEnumerable<ScheduledReportType> AvailableReportTypes => GetAvailableReportTypes();

		/// <summary>
		/// The default content type gives Blank and Csv, and any other value gives Csv and Xlsx.
		/// </summary>
		IEnumerable<ScheduledReportType> GetAvailableReportTypes()
		{
			if (ScheduledReportContentType != default(ScheduledReportContentType))
			{
				return new[] { ScheduledReportType.Csv, ScheduledReportType.Xlsx };
			}
			return new[] { ScheduledReportType.Blank, ScheduledReportType.Csv };
		}
	}
}
