using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Report;
using PlateRecognition.Client.Report.Export;
using PlateRecognition.Client.Report.Parking.Counting;
using PlateRecognition.Common;
using PlateRecognition.Report.Parking.Counting;
using PlateRecognition.Settings;
using Xunit;

namespace PlateRecognition.Client.Tests
{
    public class ReportTests : IDisposable
    {
        private static readonly DateTime T0 = new DateTime(2026, 3, 2, 8, 0, 0, DateTimeKind.Utc);
        private readonly PlateSystem _system = new PlateSystem();

        public void Dispose()
        {
            _system.Dispose();
        }

        /// <summary>
        /// The report's filters as its settings build them (CarReportSettingsVm.GetQueryOptions), then
        /// the report's export; the settings panel itself needs WPF.
        /// </summary>
        [Fact]
        public async Task ThePlateReportsOwnerAndDirectionFiltersPickThePassagesTheExportWrites()
        {
            _system.AddCar("A 123 BC", "Smith");
            _system.AddCar("B456CD", "Jones");
            _system.AddPlateEvent(_system.Entry, "A123BC", T0, 1);
            _system.AddPlateEvent(_system.Entry, "B456CD", T0.AddMinutes(1), 1);
            _system.AddPlateEvent(_system.Entry, "A123BC", T0.AddMinutes(2), -1);
            _system.AddPlateEvent(_system.Exit, "A123BC", T0.AddMinutes(3), 1);
            var context = await _system.ContextAsync();
            var queries = new List<RawQueryOptions>();
            HashSet<string> smiths = CarReportSettingsHelper.GetLastNameFilterCarIds(await context.ClientCache.GetRecordsAsync(), "smi");
            CarReportSettingsHelper.FillGroupOptions(smiths.ToList(), queries);
            CarReportSettingsHelper.AddDirectionOptions(queries, new List<int> { 1 });
            string file = Path.GetTempFileName();

            var search = new CarReportSearchOptions(queries,
                new UnifiedLogEventsSearchParams(SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { _system.Entry }),
                    SelectedItems<EventCategories>.CreateNothing(), SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { CarReportArchiveProvider.EventId }),
                    T0.AddHours(-1), T0.AddHours(1), SelectedItems<EventInitiatorTypes>.CreateNothing(), SelectedItems<Guid>.CreateNothing(), false));
            var export = new ReportExport(context, _system.Archive);
            SetField(export, "_fullPathFileName", file);
            SetField(export, "_exportToCsv", true);
            await export.ExportAsync(search);

            string[] rows = File.ReadAllLines(file).Skip(1).ToArray();
            Assert.Single(rows);
            Assert.Contains("A123BC", rows[0]);
        }

        [Fact]
        public async Task TheParkingReportsAskTheArchiveForTheChosenZonesOnlyAndNeedAZoneAndOrderedIntervals()
        {
            var north = _system.AddZone("North");
            var south = _system.AddZone("South");
            var settings = new ParkingCountingReportSettingsVm(await _system.ContextAsync(),
                new Dictionary<Guid, ParkingZoneSettings> { { north.ZoneId, north }, { south.ZoneId, south } }, CarUtils.AnalystVitId);
            Assert.False(settings.IsSearchReady(out _));

            settings.ParkingZones.Single(z => z.Zone == south).IsSelected = true;
            settings.FilterPlateString = "A 1";
            settings.OnlyUnrecognized = true;
            settings.SelectedChartStep = ChartStep.Day;
            List<RawQueryOptions> queries = await settings.GetQueryOptions();

            Assert.True(settings.IsSearchReady(out _));
            Assert.Equal(new object[] { south.ZoneId, "%A1%", false }, queries.Single().ComparisonGroups.Select(g => g.Single().Value));
            Assert.Equal(south.ZoneId, settings.GetSearchOptions().ZoneIds.Single());
            Assert.Equal(ChartStep.Day, settings.GetSearchOptions().SelectedChartStep);
            settings.MinInterval = TimeSpan.FromHours(2);
            settings.MaxInterval = TimeSpan.FromHours(1);
            Assert.False(settings.IsSearchReady(out _));
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
