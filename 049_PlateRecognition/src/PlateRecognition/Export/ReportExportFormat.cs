/*
 * Report export formats; values start at 1, so 0 matches neither format.
 */
namespace PlateRecognition.Export
{
	public enum ReportExportFormat
	{
		Csv = 1,
		Xls = 2
	}
}
