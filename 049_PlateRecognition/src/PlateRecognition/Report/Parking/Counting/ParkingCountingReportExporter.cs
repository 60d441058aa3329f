/*
 * Writes a parking counting report, made of per-interval summary records and per-event detailed
 * records, either as one workbook with two sheets or as two semicolon-separated text files.
 * ExportReportAsync copies both record sequences into lists, then runs the chosen writer on a
 * thread-pool task. The workbook path builds an ExcelPackage in memory, fills each sheet from row
 * 2 below a header row, and writes the bytes out. The text path derives two file names from the
 * one given and writes each file with its own header line. Headers come from two static lists
 * whose order must match the cell order used by the item writers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AutoVPRSPlugin.Core.Events;
using OfficeOpenXml;
using PlateRecognition.Export;
using LangStrings = Localization.Strings;

namespace PlateRecognition.Report.Parking.Counting
{
    public class ParkingCountingReportExporter
    {
        /// <summary>
        /// Evaluated once, when the class is first used, so these texts stay fixed from then on.
        /// The five entries match the order used by AddGeneralXlsItem and GenerateGeneralCsvReport:
        /// start time, end time, zones, entered count, exited count.
        /// </summary>
        private static readonly List<string> GeneralHeaders =
            new List<string>
            {
                LangStrings.Plugins.HeatMaps.From,
                LangStrings.Plugins.HeatMaps.HoursTo,
                LangStrings.Configurator.MDZoneEditor.Zone,
                LangStrings.AutoVPRSPlugin.Reports.EnteredCount,
                LangStrings.AutoVPRSPlugin.Reports.ExitedCount,
            };

        /// <summary>
        /// Six entries matching the detailed writers; the last one joins the In and Out texts with
        /// a slash into a single direction header.
        /// </summary>
        private static readonly List<string> DetailedHeaders =
            new List<string>
            {
                LangStrings.GUI.Report.TimeInterval,
                LangStrings.Configurator.MDZoneEditor.Zone,
                LangStrings.AutoVPRSPlugin.Reports.TotalCarCount,
                LangStrings.AutoVPRSPlugin.Archive.CarPlateText,
                LangStrings.FaceRecognitionPlugin.Groups,
                LangStrings.AutoVPRSPlugin.Reports.DirectionIn + @"/" +
                LangStrings.AutoVPRSPlugin.Reports.DirectionOut
            };

        /// <summary>
        /// Fields are joined with it as they are; several zone or group names inside one field are
        /// joined with a comma and space instead, so they stay in one field.
        /// </summary>
        private const string CsvSeparator = ";";

        public async Task ExportReportAsync(ParkingCountingReportData reportData, ReportExportFormat format, string filename)
        {
            // Materialising the sequences here enumerates them on the calling thread, so any error
            // from the source surfaces before the background task starts.
            var generalExportingItems = reportData.GeneralRecords.ToList();
            var detailedExportingItems = reportData.DetailedRecords.ToList();

            // Any format other than Xls takes the text branch.
            if (format == ReportExportFormat.Xls)
            {
                await Task.Run(() =>
                {
                    ExportXlsToFile(generalExportingItems, detailedExportingItems, filename);
                });
            }
            else
            {
                await Task.Run(() =>
                {
                    ExportCsvToFile(generalExportingItems, detailedExportingItems, filename);
                });
            }
        }

        public byte[] GenerateXlsReportBytes(IReadOnlyList<ParkingCountingGeneralRecord> generalExportingItems, IReadOnlyList<ParkingCountingDetailedRecord> detailedExportingItems)
        {
            using (ExcelPackage package = GenerateXlsReport(generalExportingItems, detailedExportingItems))
            {
                // The package is disposed once its bytes are taken, so only the array outlives
                // this call.
                return package.GetAsByteArray();
            }
        }
        private ExcelPackage GenerateXlsReport(
            IReadOnlyList<ParkingCountingGeneralRecord> generalExportingItems,
            IReadOnlyList<ParkingCountingDetailedRecord> detailedExportingItems
        )
        {
            // The caller owns the returned package and must dispose it, as GenerateXlsReportBytes
            // does.
            ExcelPackage package = new ExcelPackage();
            ExcelWorkbook workbook = package.Workbook;

            //  Заполняем общий отчёт.

            int headersRowIndex = 1;
            // Records start on row 2, directly under the header row.
            int itemRowIndex = headersRowIndex + 1;

            ExcelWorksheet generalReportSheet = workbook.Worksheets.Add(LangStrings.AutoVPRSPlugin.Reports.CountingGeneralReportTitle);
            AddXlsTablesHeaders(generalReportSheet, 1, headersRowIndex, GeneralHeaders);
            foreach (var item in generalExportingItems)
            {
                // The post-increment passes the current row and then advances it, so the first
                // record lands on row 2 and the second on row 3.
                AddGeneralXlsItem(generalReportSheet, item, itemRowIndex++);
            }


            //  Заполняем детальный отчёт.

            headersRowIndex = 1;
            // The detailed sheet is separate, so its rows start again at 2.
            itemRowIndex = headersRowIndex + 1;

            ExcelWorksheet detailedReportSheet = workbook.Worksheets.Add(LangStrings.AutoVPRSPlugin.Reports.CountingDetailedReportTitle);
            AddXlsTablesHeaders(detailedReportSheet, 1, headersRowIndex, DetailedHeaders);
            foreach (var item in detailedExportingItems)
            {
                AddDetailedXlsItem(detailedReportSheet, item, itemRowIndex++);
            }

            return package;
        }

        public string GenerateGeneralCsvReport(IReadOnlyList<ParkingCountingGeneralRecord> exportingItems)
        {
            // The capacity is only a starting size; the builder grows past it as needed, and an
            // empty list gives capacity zero.
            var sb = new StringBuilder(85 * exportingItems.Count);

            //  Печатаем заголовки.

            string headerLine = string.Join(CsvSeparator, GeneralHeaders);
            sb.AppendLine(headerLine);

            //  Печатаем строки записей.

            foreach (ParkingCountingGeneralRecord item in exportingItems)
            {
                // All zones of one record share a single field, e.g. zones A and B give "A, B".
                string zoneNames = string.Join(@", ", item.ZoneNames);

                var itemsForOneLine = new List<string>
                {
                    item.TimeFrom.ToLocalTime().ToString(CultureInfo.InvariantCulture),
                    item.TimeTo.ToLocalTime().ToString(CultureInfo.InvariantCulture),
                    zoneNames,
                    item.InCount.ToString(),
                    item.OutCount.ToString(),
                };
                string line = string.Join(CsvSeparator, itemsForOneLine);
                sb.AppendLine(line);
            }

            return sb.ToString();
        }

        public string GenerateDetailedCsvReport(IReadOnlyList<ParkingCountingDetailedRecord> exportingItems)
        {
            var sb = new StringBuilder(85 * exportingItems.Count);

            //  Печатаем заголовки.

            string headerLine = string.Join(CsvSeparator, DetailedHeaders);
            sb.AppendLine(headerLine);

            //  Печатаем строки записей.

            foreach (ParkingCountingDetailedRecord item in exportingItems)
            {
                string groupNames = string.Join(@", ", item.Groups.Select(g => g.Name));

                var itemsForOneLine = new List<string>
                {
                    item.TimeStamp.ToLocalTime().ToString(CultureInfo.InvariantCulture),
                    item.ZoneName,
                    item.CarCount.ToString(),
                    item.PlateText,                
                    groupNames,
                    GetDirectionStringFromEnumValue(item.Direction)
                };
                string line = string.Join(CsvSeparator, itemsForOneLine);
                sb.AppendLine(line);
            }

            return sb.ToString();
        }

        private void ExportXlsToFile(IReadOnlyList<ParkingCountingGeneralRecord> generalExportingItems, IReadOnlyList<ParkingCountingDetailedRecord> detailedExportingItems, string filename)
        {
            byte[] reportBytes = GenerateXlsReportBytes(generalExportingItems, detailedExportingItems);

            // FileMode.Create makes a new file or truncates an existing one, so an earlier report
            // at that path is replaced.
            using (var fileStream = new FileStream(filename, FileMode.Create))
            {
                // write to file
                fileStream.Write(reportBytes, 0, reportBytes.Length);
            }
        }

        private static void AddGeneralXlsItem(ExcelWorksheet sheet, ParkingCountingGeneralRecord item, int rowIndex)
        {
            // In the workbook, zones are joined by line breaks rather than commas, so each one
            // sits on its own line of the cell text.
            string zoneNames = string.Join(System.Environment.NewLine, item.ZoneNames);

            int columnIndex = 1;
            sheet.Cells[rowIndex, columnIndex++].Value = item.TimeFrom.ToLocalTime().ToString(CultureInfo.InvariantCulture);
            sheet.Cells[rowIndex, columnIndex++].Value = item.TimeTo.ToLocalTime().ToString(CultureInfo.InvariantCulture);
            sheet.Cells[rowIndex, columnIndex++].Value = zoneNames;
            // Counts are stored as text, not numbers, so the cells hold strings.
            sheet.Cells[rowIndex, columnIndex++].Value = item.InCount.ToString();
            sheet.Cells[rowIndex, columnIndex].Value = item.OutCount.ToString();
        }

        private void AddDetailedXlsItem(ExcelWorksheet sheet, ParkingCountingDetailedRecord item, int rowIndex)
        {
            string groupNames = string.Join(System.Environment.NewLine, item.Groups.Select(g => g.Name));
            
            int columnIndex = 1;
            sheet.Cells[rowIndex, columnIndex++].Value = item.TimeStamp.ToLocalTime().ToString(CultureInfo.InvariantCulture);
            sheet.Cells[rowIndex, columnIndex++].Value = item.ZoneName;
            sheet.Cells[rowIndex, columnIndex++].Value = item.CarCount.ToString();
            sheet.Cells[rowIndex, columnIndex++].Value = item.PlateText;
            sheet.Cells[rowIndex, columnIndex++].Value = groupNames;
            sheet.Cells[rowIndex, columnIndex].Value = GetDirectionStringFromEnumValue(item.Direction);
        }

        private static void AddXlsTablesHeaders(ExcelWorksheet sheet, int startColumn, int headersRowIndex, IEnumerable<string> headers)
        {
            int headerIndex = 0;
            foreach (string header in headers)
            {
                // Headers are written left to right from startColumn; with startColumn 1, header i
                // goes to column i + 1.
                sheet.Cells[headersRowIndex, headerIndex + startColumn].Value = header;
                headerIndex++;
            }
        }

        private void ExportCsvToFile(IReadOnlyList<ParkingCountingGeneralRecord> generalExportingItems, IReadOnlyList<ParkingCountingDetailedRecord> detailedExportingItems, string filename)
        {
            // Nothing is written under the given name itself; it only serves as the base for the
            // two derived names.
            SaveGeneralItems(generalExportingItems, filename);
            SaveDetailedItems(detailedExportingItems, filename);
        }

        private void SaveGeneralItems(IReadOnlyList<ParkingCountingGeneralRecord> exportingItems, string filename)
        {
            string fileDirectory = Path.GetDirectoryName(filename) ?? "";
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
            string newFileName = @"general";
            string fileExtension = Path.GetExtension(filename);
            // The suffix goes before the extension, so reports/day.csv becomes
            // reports/day_general.csv. A null directory part becomes empty, leaving just the file
            // name.
            string path = Path.Combine(fileDirectory, fileNameWithoutExtension + '_' + newFileName + fileExtension);

            string general = GenerateGeneralCsvReport(exportingItems);
            File.WriteAllText(path, general, Encoding.UTF8);
        }

        private void SaveDetailedItems(IReadOnlyList<ParkingCountingDetailedRecord> exportingItems, string filename)
        {
            string fileDirectory = Path.GetDirectoryName(filename) ?? "";
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
            string newFileName = @"detailed";
            string fileExtension = Path.GetExtension(filename);
            // Same derivation with a different suffix, so reports/day.csv becomes
            // reports/day_detailed.csv.
            string path = Path.Combine(fileDirectory, fileNameWithoutExtension + '_' + newFileName + fileExtension);

            string detailed = GenerateDetailedCsvReport(exportingItems);
            File.WriteAllText(path, detailed, Encoding.UTF8);
        }

        private static string GetDirectionStringFromEnumValue(Directions direction)
        {
            // Only the three known values map to text; anything else throws
            // ArgumentOutOfRangeException, which reaches the caller when ExportReportAsync is
            // awaited.
            switch (direction)
            {
                case Directions.In: return LangStrings.AutoVPRSPlugin.Enums.In;
                case Directions.Out: return LangStrings.AutoVPRSPlugin.Enums.Out;
                case Directions.Unknown: return LangStrings.AutoVPRSPlugin.Enums.Unknown;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }
    }
}
