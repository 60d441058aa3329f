using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Client.Report.Export;
using NPOI.HSSF.UserModel;
using Xunit;

namespace FaceRecognition.Client.Tests
{
    public class ExportTests
    {
        private static readonly DateTime Time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        private readonly List<FaceExportResult> _rows = new List<FaceExportResult>
        {
            new FaceExportResult { TimeUtc = Time, Groups = "Staff, Guests", LastName = "Smith", FirstName = "John", Channels = "Entrance", Gender = "Male", Age = "41", Similarity = "93%" },
            new FaceExportResult { TimeUtc = Time.AddMinutes(1), LastName = "O\"Neil; Jr", FirstName = "Ann", Channels = "Hall", Similarity = "88%" }
        };

        public ExportTests()
        {
        }

        [Fact]
        public void TheCsvHasTheLightModulesColumnsQuotesDelimitersAndReversesOnRequest()
        {
            string file = Path.GetTempFileName();
            new FaceExportCsvAndXls<FaceExportResult>(_rows, false, true, ClientFaceUtils.LightAnalystId).ExportCsvToFile(file);

            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Time;Groups;Last name;First name;Patronymic;Additional info;Channels;Accuracy", lines[0]);
            Assert.Equal(Time.AddMinutes(1).ToLocalTime().ToString("dd_MM_yyyy HH.mm.ss") + ";;\"O\"\"Neil; Jr\";Ann;;;Hall;88%", lines[1]);
            Assert.StartsWith(Time.ToLocalTime().ToString("dd_MM_yyyy HH.mm.ss") + ";\"Staff, Guests\";Smith", lines[2]);
        }

        [Fact]
        public void TheXlsOfTheVisitorModuleHoldsItsColumnsAndTheShortFormOnlyTheTime()
        {
            string file = Path.GetTempFileName();
            new FaceExportCsvAndXls<FaceExportResult>(_rows, false, false, ClientFaceUtils.VisitorStatisticsId).ExportXlsToFile(file);
            string shortFile = Path.GetTempFileName();
            new FaceExportCsvAndXls<FaceExportResult>(_rows, true, false, ClientFaceUtils.CompleteAnalystId).ExportXlsToFile(shortFile);

            using (var stream = File.OpenRead(file))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(new[] { "Time", "Channels", "Gender", "Age", "Emotion", "Emotion confidence" }, Cells(sheet.GetRow(0)));
                Assert.Equal(new[] { Time.ToLocalTime().ToString(), "Entrance", "Male", "41", "", "" }, Cells(sheet.GetRow(1)));
                Assert.Equal(2, sheet.LastRowNum);
            }

            using (var stream = File.OpenRead(shortFile))
            {
                Assert.Equal(new[] { "Time" }, Cells(new HSSFWorkbook(stream).GetSheetAt(0).GetRow(0)));
            }
        }

        [Fact]
        public void ThePdfReportAndTheGroupsReportAreWrittenAndReadBack()
        {
            string file = Path.GetTempFileName();
            new PdfFaceReportExporter(_rows, Time, false, false, ClientFaceUtils.CompleteAnalystId).ExportPdfToFile(file);
            string groupsFile = Path.GetTempFileName();
            var groupsExporter = new FaceGroupsReportExporter();
            typeof(FaceGroupsReportExporter).GetField("_fullPathFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(groupsExporter, groupsFile);
            MethodInfo generatePdfReport = typeof(FaceGroupsReportExporter).GetMethod("GeneratePdfReport", BindingFlags.Instance | BindingFlags.NonPublic);
            var groupCounts = new Dictionary<string, int> { { "Staff", 12 }, { "A group whose name is far too long to fit in its column of the table", 3 } };
            generatePdfReport.Invoke(groupsExporter, new object[] { groupCounts, 14 });

            string text = PdfText(file);
            Assert.Contains("Face report", text);
            Assert.Contains("Smith", text);
            Assert.Contains("Accuracy", text);
            string groups = PdfText(groupsFile);
            Assert.Contains("Staff", groups);
            Assert.Contains("Records in the database", groups);
            Assert.Contains("14", groups);

            // A report that can't be saved (its folder is missing) faults the PDF task the export awaits,
            // so the export warns instead of offering to open a file that was never written.
            var failingExporter = new FaceGroupsReportExporter();
            typeof(FaceGroupsReportExporter).GetField("_fullPathFileName", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(failingExporter, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "groups.pdf"));
            var pdfTask = (Task)typeof(FaceGroupsReportExporter).GetMethod("RunLongRunningTaskAsync", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { (Action)(() => generatePdfReport.Invoke(failingExporter, new object[] { groupCounts, 14 })), "Error while generating pdf report " });
            Assert.ThrowsAny<Exception>(() => pdfTask.Wait());
        }

        private static string[] Cells(NPOI.SS.UserModel.IRow row)
        {
            var cells = new List<string>();
            for (int i = 0; i < row.LastCellNum; i++)
            {
                cells.Add(row.GetCell(i)?.ToString() ?? "");
            }

            return cells.ToArray();
        }

        /// <summary>The PDF's text as Debian's pdftotext reads it.</summary>
        private static string PdfText(string file)
        {
            var process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }
    }
}
