/*
 * Writes parking stay records as an xlsx workbook through EPPlus or as semicolon-separated text.
 * Both formats share the Headers order, local short date and time formats, FormatTimeSpan
 * durations and the Empty placeholder for times that are not real. Both end with an extra row or
 * line holding the entry-time hint. ExportReportAsync picks the format and runs the file write on
 * a thread-pool task, and the byte and string generators can also be called directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Localization.Strings;
using OfficeOpenXml;
using PlateRecognition.Export;
using PlateRecognition.Common;

namespace PlateRecognition.Report.Parking.Traffic
{
    public class ParkingTrafficReportExporter
    {
        /// <summary>
        /// Joins the header line and every data line of the CSV output.
        /// </summary>
        private const string CsvSeparator = ";";

        /// <summary>
        /// Hours, minutes and seconds; a duration of a day or more keeps its days as hours.
        /// </summary>
        private static string FormatTimeSpan(TimeSpan value)
        {
            // Example: 1 day 2 h 5 min 7 s has TotalHours 26.08, which is truncated to 26, giving
            // "26:05:07".
            return ((int)value.TotalHours).ToString("00") + value.ToString(@"\:mm\:ss");
        }

        /// <summary>
        /// Ten columns, whose order must match the cell order in AddXlsItem and the item list in
        /// GenerateCsvReport.
        /// </summary>
        private static readonly List<string> Headers = new List<string>
        {
            Localization.Strings.AutoVPRSPlugin.Reports.PlateNumber,
            Localization.Strings.AutoVPRSPlugin.Reports.EntryDate,
            Localization.Strings.AutoVPRSPlugin.Reports.EntryTime,
            Localization.Strings.AutoVPRSPlugin.Reports.ExitDate,
            Localization.Strings.AutoVPRSPlugin.Reports.ExitTime,
            Strings.GUI.Tracker.AlertCommonControl.Time,
            Strings.Configurator.MDZoneEditor.Zone,
            FaceRecognitionPlugin.Groups,
            Localization.Strings.AutoVPRSPlugin.Reports.AllowableTime,
            Localization.Strings.AutoVPRSPlugin.Reports.ParkingExceededTimeValue
        };

        public async Task ExportReportAsync(ParkingTrafficReportData reportData, ReportExportFormat format,
            string filename)
        {
            // Only CompleteRecords are exported, and RemainingEvents is not read.
            var exportingItems = reportData.CompleteRecords.ToList();

            // Any format other than Xls writes CSV.
            if (format == ReportExportFormat.Xls)
                await Task.Run(() => { ExportXlsToFile(exportingItems, filename); });
            else
                await Task.Run(() => { ExportCsvToFile(exportingItems, filename); });
        }

        public byte[] GenerateXlsReportBytes(IReadOnlyList<ParkingTrafficRecord> exportingItems)
        {
            // The package is disposed once its bytes are taken.
            using (var exportingFile = GenerateXlsReport(exportingItems))
            {
                return exportingFile.GetAsByteArray();
            }
        }

        /// <summary>
        /// Returns an undisposed package that the caller must dispose. Headers fill row 1 and
        /// records start at row 2. The hint goes in the first column of the row after the last
        /// record, which is row 2 when there are no records.
        /// </summary>
        private ExcelPackage GenerateXlsReport(IReadOnlyList<ParkingTrafficRecord> exportingItems)
        {
            var exportingFile = new ExcelPackage();

            var sheet = exportingFile.Workbook.Worksheets.Add(FaceRecognitionPlugin.Export);
            var startColumn = 1;
            var headersRowIndex = 1;

            AddXlsHeaders(sheet, startColumn, headersRowIndex);

            var itemRowIndex = headersRowIndex + 1;
            foreach (var item in exportingItems)
            {
                AddXlsItem(sheet, item, itemRowIndex);
                itemRowIndex++;
            }

            sheet.Cells[itemRowIndex, startColumn].Value = Localization.Strings.AutoVPRSPlugin.Reports.EntryTimeNotRealHint;
            return exportingFile;
        }

        public string GenerateCsvReport(IReadOnlyList<ParkingTrafficRecord> exportingItems)
        {
            // Capacity guess of about 85 characters per record line.
            var res = new StringBuilder(85 * exportingItems.Count);

            var headersLine = string.Join(CsvSeparator, Headers);
            res.AppendLine(headersLine);
            foreach (var lpr in exportingItems)
            {
                // Groups are joined by ", " here, but by line breaks in the xlsx cell.
                var groupsString =
                    string.Join(", ",
                        lpr.Groups.Select(g => g.Name));
                // UTC times are converted to the machine's local zone and formatted with the
                // current culture's short date and time. The allowed-time column is filled even
                // when the stay total is not real.
                List<string> items = new List<string>
                {
                    lpr.PlateText,
                    lpr.EntryTimeIsReal ? lpr.EntryTimeUtc.ToLocalTime().ToShortDateString() : FaceRecognitionPlugin.Reports.Empty,
                    lpr.EntryTimeIsReal ? lpr.EntryTimeUtc.ToLocalTime().ToShortTimeString() : FaceRecognitionPlugin.Reports.Empty,
                    lpr.ExitTimeIsReal ? lpr.ExitTimeUtc.ToLocalTime().ToShortDateString() : FaceRecognitionPlugin.Reports.Empty,
                    lpr.ExitTimeIsReal ? lpr.ExitTimeUtc.ToLocalTime().ToShortTimeString() : FaceRecognitionPlugin.Reports.Empty,
                    lpr.IsTotalTimeSpentInZoneReal ? FormatTimeSpan(lpr.TotalTimeSpentInZone) : FaceRecognitionPlugin.Reports.Empty,
                    lpr.ZoneSettings.ZoneName,
                    groupsString,
                    FormatTimeSpan(TimeSpan.FromMinutes(lpr.ZoneSettings.MaxAllowedTimeMinutes)),
                    lpr.IsTotalTimeSpentInZoneReal ? FormatTimeSpan(lpr.TimeExceededValue) : FaceRecognitionPlugin.Reports.Empty
                };
                var line = string.Join(CsvSeparator, items);
                res.AppendLine(line);
            }

            // The hint line follows the last record, so CSV readers see it as one more row.
            res.AppendLine(Localization.Strings.AutoVPRSPlugin.Reports.EntryTimeNotRealHint);
            return res.ToString();
        }

        private void ExportXlsToFile(IReadOnlyList<ParkingTrafficRecord> exportingItems, string filename)
        {
            var fileBytes = GenerateXlsReportBytes(exportingItems);

            // FileMode.Create overwrites an existing file of the same name.
            using (var exportedFile = new FileStream(filename, FileMode.Create))
            {
                exportedFile.Write(fileBytes, 0, fileBytes.Length);
            }
        }

        private void AddXlsItem(ExcelWorksheet sheet, ParkingTrafficRecord item, int rowIndex)
        {
            var groupsString =
                string.Join(Environment.NewLine,
                    item.Groups.Select(g => g.Name));
            var allowableTime = FormatTimeSpan(TimeSpan.FromMinutes(item.ZoneSettings.MaxAllowedTimeMinutes));

            // Each assignment post-increments column, so cells go from 1 to 10. The last write
            // leaves column at 10, so the colouring below targets the overrun cell.
            var column = 1;
            sheet.Cells[rowIndex, column++].Value = item.PlateText;
            sheet.Cells[rowIndex, column++].Value = item.EntryTimeIsReal ? item.EntryTimeUtc.ToLocalTime().ToShortDateString() : FaceRecognitionPlugin.Reports.Empty;
            sheet.Cells[rowIndex, column++].Value = item.EntryTimeIsReal ? item.EntryTimeUtc.ToLocalTime().ToShortTimeString() : FaceRecognitionPlugin.Reports.Empty;
            sheet.Cells[rowIndex, column++].Value = item.ExitTimeIsReal ? item.ExitTimeUtc.ToLocalTime().ToShortDateString() : FaceRecognitionPlugin.Reports.Empty;
            sheet.Cells[rowIndex, column++].Value = item.ExitTimeIsReal ? item.ExitTimeUtc.ToLocalTime().ToShortTimeString() : FaceRecognitionPlugin.Reports.Empty;
            sheet.Cells[rowIndex, column++].Value = item.IsTotalTimeSpentInZoneReal ? FormatTimeSpan(item.TotalTimeSpentInZone) : FaceRecognitionPlugin.Reports.Empty;
            sheet.Cells[rowIndex, column++].Value = item.ZoneSettings.ZoneName;
            sheet.Cells[rowIndex, column++].Value = groupsString;
            sheet.Cells[rowIndex, column++].Value = allowableTime;
            sheet.Cells[rowIndex, column].Value = item.IsTotalTimeSpentInZoneReal ? FormatTimeSpan(item.TimeExceededValue) : FaceRecognitionPlugin.Reports.Empty;

            // The overrun cell is coloured only when the total is real and exceeds the limit.
            if (item.ParkingTimeExceeded && item.IsTotalTimeSpentInZoneReal)
                sheet.Cells[rowIndex, column].Style.Font.Color.SetColor(System.Drawing.Color.OrangeRed);
        }

        private static void AddXlsHeaders(ExcelWorksheet sheet, int startColumn, int headersRowIndex)
        {
            var index = 0;
            foreach (var header in Headers)
            {
                // Header i goes in column startColumn + i of the header row.
                sheet.Cells[headersRowIndex, index + startColumn].Value = header;
                index++;
            }
        }

        private void ExportCsvToFile(IReadOnlyList<ParkingTrafficRecord> exportingItems, string filename)
        {
            var fileString = GenerateCsvReport(exportingItems);
            // Encoding.UTF8 writes a byte-order mark at the start of the file.
            File.WriteAllText(filename, fileString, Encoding.UTF8);
        }
    }
}
