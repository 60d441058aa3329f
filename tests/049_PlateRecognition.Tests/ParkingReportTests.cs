using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoVPRSPlugin.Core.Events;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using OfficeOpenXml;
using PlateRecognition.Common;
using PlateRecognition.Events;
using PlateRecognition.Export;
using PlateRecognition.Report.Parking.Common;
using PlateRecognition.Report.Parking.Counting;
using PlateRecognition.Report.Parking.Traffic;
using PlateRecognition.Settings;
using Xunit;

namespace PlateRecognition.Tests
{
    public class ParkingReportTests
    {
        private static readonly Guid Gate = Guid.NewGuid();
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);
        private readonly ParkingZoneSettings _zone = new ParkingZoneSettings("North") { MaxAllowedTimeMinutes = 60 };
        private readonly InMemoryArchive _archive = new InMemoryArchive();

        private void Pass(string plate, Directions direction, int count, int minutes)
        {
            var time = T0.AddMinutes(minutes);
            _archive.Add(Gate, new ParkingZoneStatusUpdatedEvent(plate, _zone.ZoneId, direction, TimeSpan.Zero, false, count, true, time), time);
        }

        private void PassInRemovedZone()
        {
            var time = T0.AddMinutes(5);
            _archive.Add(Gate, new ParkingZoneStatusUpdatedEvent("X777XX", Guid.NewGuid(), Directions.In, TimeSpan.Zero, false, 1, true, time), time);
        }

        private List<IArchiveEvent> ReadAll()
        {
            return DbEventFinder.GetAllEventsInTimePeriod(_archive, SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { Gate }),
                typeof(ParkingZoneStatusUpdatedEvent).GUID, new List<Gardalor.Archiving.RawQueryOptions> { new Gardalor.Archiving.RawQueryOptions() },
                T0, T0.AddDays(1));
        }

        private Dictionary<string, CarRecord> Cars()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 0);
            return new Dictionary<string, CarRecord> { { "A123BC", new CarRecord { LicensePlateNumber = "A123BC", Groups = { staff } } } };
        }

        [Fact]
        public void EventsOfSeveralQueryOptionSetsAreReadOnceEach()
        {
            Pass("A123BC", Directions.In, 1, 0);
            Pass("X777XX", Directions.In, 2, 5);
            Pass("A123BC", Directions.Out, 1, 10);
            List<Gardalor.Archiving.RawQueryOptions> options = new[] { "A123BC", "X777XX" }.Select(plate =>
            {
                var option = new Gardalor.Archiving.RawQueryOptions();
                option.AddComparison(1, Gardalor.Archiving.ArchiveDbDataComparisonTypes.Equal, plate);
                return option;
            }).ToList();

            List<IArchiveEvent> events = DbEventFinder.GetAllEventsInTimePeriod(_archive, SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { Gate }),
                typeof(ParkingZoneStatusUpdatedEvent).GUID, options, T0, T0.AddDays(1));

            Assert.Equal(3, events.Count);
        }

        [Fact]
        public void TheTrafficReportPairsEntriesWithExitsAndExportsThemAsCsvAndXlsx()
        {
            Pass("A123BC", Directions.In, 1, 0);
            Pass("X777XX", Directions.In, 2, 5);
            Pass("A123BC", Directions.Out, 1, 90);
            var generator = new TrafficReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars());

            ParkingTrafficReportData data = generator.ConvertRawEventsToParkingData(ReadAll(), T0.AddMinutes(100), TimeSpan.Zero, TimeSpan.Zero, new List<int>(), false);

            Assert.Equal(new[] { "A123BC", "X777XX" }, data.CompleteRecords.Select(r => r.PlateText));
            ParkingTrafficRecord stay = data.CompleteRecords[0];
            Assert.Equal(TimeSpan.FromMinutes(90), stay.TotalTimeSpentInZone);
            Assert.True(stay.ParkingTimeExceeded);
            Assert.Equal(TimeSpan.FromMinutes(30), stay.TimeExceededValue);
            Assert.Equal("Staff", stay.Groups.Single().Name);
            Assert.False(data.CompleteRecords[1].ExitTimeIsReal);

            var exporter = new ParkingTrafficReportExporter();
            string[] csv = exporter.GenerateCsvReport(data.CompleteRecords).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(4, csv.Length);
            Assert.StartsWith("Plate number;Entry date;", csv[0]);
            Assert.Equal("01:30:00", csv[1].Split(';')[5]);
            Assert.Equal("00:30:00", csv[1].Split(';')[9]);
            using (var package = new ExcelPackage(new MemoryStream(exporter.GenerateXlsReportBytes(data.CompleteRecords))))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Assert.Equal("A123BC", sheet.Cells[2, 1].Value);
                Assert.Equal("North", sheet.Cells[2, 7].Value);
            }
        }

        [Fact]
        public void TheTrafficReportDirectionAndTimeFiltersPickTheirRecords()
        {
            Pass("A123BC", Directions.In, 1, 0);
            Pass("A123BC", Directions.Out, 0, 20);
            Pass("X777XX", Directions.Out, 0, 30);
            Pass("B1", Directions.In, 1, 40);
            var generator = new TrafficReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars());
            List<IArchiveEvent> events = ReadAll();
            Func<List<int>, TimeSpan, bool, IEnumerable<string>> plates = (filter, min, overdue) => generator
                .ConvertRawEventsToParkingData(events, T0.AddMinutes(200), min, TimeSpan.Zero, filter, overdue).CompleteRecords.Select(r => r.PlateText);

            Assert.Equal(new[] { "A123BC", "X777XX", "B1" }, plates(new List<int> { 0 }, TimeSpan.Zero, false));
            Assert.Equal(new[] { "B1" }, plates(new List<int> { -1 }, TimeSpan.Zero, false));
            Assert.Equal(new[] { "X777XX" }, plates(new List<int> { 1 }, TimeSpan.Zero, false));
            Assert.Equal(new[] { "B1" }, plates(new List<int>(), TimeSpan.FromMinutes(30), false));
            Assert.Equal(new[] { "B1" }, plates(new List<int>(), TimeSpan.Zero, true));
        }

        [Fact]
        public void TheTrafficReportSkipsEventsOfARemovedZone()
        {
            Pass("A123BC", Directions.In, 1, 0);
            PassInRemovedZone();
            var generator = new TrafficReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars());

            ParkingTrafficReportData data = generator.ConvertRawEventsToParkingData(ReadAll(), T0.AddMinutes(10), TimeSpan.Zero, TimeSpan.Zero, new List<int>(), false);

            Assert.Equal(new[] { "A123BC" }, data.CompleteRecords.Select(r => r.PlateText));
        }

        [Fact]
        public void AStayOfADayIsExportedAsTwentyFourHours()
        {
            Pass("A123BC", Directions.In, 1, 0);
            Pass("A123BC", Directions.Out, 0, 24 * 60);
            var generator = new TrafficReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars());
            ParkingTrafficReportData data = generator.ConvertRawEventsToParkingData(ReadAll(), T0.AddDays(1), TimeSpan.Zero, TimeSpan.Zero, new List<int>(), false);

            string csv = new ParkingTrafficReportExporter().GenerateCsvReport(data.CompleteRecords);

            Assert.Equal("24:00:00", csv.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[1].Split(';')[5]);
        }

        [Fact]
        public void TheCountingReportCountsEntriesAndExitsPerIntervalAndExportsBothSheets()
        {
            Pass("A123BC", Directions.In, 1, 0);
            Pass("X777XX", Directions.In, 2, 10);
            Pass("A123BC", Directions.Out, 1, 20);
            Pass("B1", Directions.In, 2, 70);
            var generator = new CountingReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars());

            ParkingCountingReportData data = generator.ConvertRawEventsToParkingData(ReadAll(), ChartStep.Hour);

            Assert.Equal(new[] { (T0, 1, 1), (T0.AddHours(1), 1, 0) }, data.GeneralRecords.Select(r => (r.TimeFrom, r.InCount, r.OutCount)));
            Assert.Equal(4, data.DetailedRecords.Count);
            Assert.Equal("Staff", data.DetailedRecords[0].Groups.Single().Name);
            Assert.Equal(new[] { 2, 2 }, data.CompactRecords.Select(r => r.CarCount));

            var exporter = new ParkingCountingReportExporter();
            string[] detailed = exporter.GenerateDetailedCsvReport(data.DetailedRecords).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(5, detailed.Length);
            Assert.EndsWith(";North;1;A123BC;Staff;Out", detailed[3]);
            using (var package = new ExcelPackage(new MemoryStream(exporter.GenerateXlsReportBytes(data.GeneralRecords, data.DetailedRecords))))
            {
                Assert.Equal(2, package.Workbook.Worksheets.Count);
                Assert.Equal("1", package.Workbook.Worksheets[1].Cells[2, 4].Value);
                Assert.Equal("X777XX", package.Workbook.Worksheets[2].Cells[3, 4].Value);
            }
        }

        [Fact]
        public void TheCountingReportSkipsEventsOfARemovedZone()
        {
            Pass("A123BC", Directions.In, 1, 0);
            PassInRemovedZone();
            var data = new CountingReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars())
                .ConvertRawEventsToParkingData(ReadAll(), ChartStep.Hour);

            Assert.Equal(new[] { "A123BC" }, data.DetailedRecords.Select(r => r.PlateText));
        }

        [Fact]
        public void AnEventOnTheLastCellBoundaryStillGetsItsCompactRecord()
        {
            Pass("A123BC", Directions.In, 1, 0);
            Pass("X777XX", Directions.In, 2, 60);
            var data = new CountingReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars())
                .ConvertRawEventsToParkingData(ReadAll(), ChartStep.Hour);

            Assert.Equal(new[] { 1, 2 }, data.CompactRecords.Select(r => r.CarCount));
        }

        [Fact]
        public void ExportingToFilesWritesTheWorkbookOrTwoCsvFilesBesideTheName()
        {
            Pass("A123BC", Directions.In, 1, 0);
            var data = new CountingReportDataGenerator(new Dictionary<Guid, ParkingZoneSettings> { { _zone.ZoneId, _zone } }, Cars())
                .ConvertRawEventsToParkingData(ReadAll(), ChartStep.Day);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var exporter = new ParkingCountingReportExporter();

            exporter.ExportReportAsync(data, ReportExportFormat.Csv, Path.Combine(folder, "report.csv")).Wait();
            exporter.ExportReportAsync(data, ReportExportFormat.Xls, Path.Combine(folder, "report.xlsx")).Wait();

            Assert.Equal(new[] { "report.xlsx", "report_detailed.csv", "report_general.csv" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "report_detailed.csv")).Length);
        }
    }
}
