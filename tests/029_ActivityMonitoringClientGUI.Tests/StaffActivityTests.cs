using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ActivityMonitoring.Client.GUI;
using ActivityMonitoring.Common;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using Moq;
using Xunit;

namespace ActivityMonitoring.Tests
{
    public class StaffActivityTests
    {
        private static readonly Guid Desk = Guid.NewGuid(), Counter = Guid.NewGuid(), Shop = Guid.NewGuid();
        private static readonly DateTime Nine = new DateTime(2026, 5, 4, 9, 0, 0, DateTimeKind.Utc);

        /// <summary>The events, saved as the server's archive writer saves them, read by the archive reader.</summary>
        private static IArchiveEventsReader Archive(params RawEvent[] events)
        {
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "activity-" + Guid.NewGuid().ToString("N"));
            var writer = new ArchiveWriter();
            foreach (RawEvent rawEvent in events)
            {
                writer.WriteEvent(CoreEvent.CreateChannelEvent(Shop, rawEvent, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
            }
            return new ArchiveEventsReaderFactory().CreateArchiveEventsReader();
        }

        [Fact]
        public void TheReportChartsTheChosenZonesActivityAndExportsItToHtml()
        {
            IArchiveEventsReader archive = Archive(
                new ActivityMonitoringEvent(Desk, "Desk", 0.75, Nine.AddMinutes(10)),
                new ActivityMonitoringEvent(Desk, "Desk", 0.25, Nine.AddMinutes(20)),
                new ActivityMonitoringEvent(Counter, "Counter", 1, Nine.AddMinutes(20)),
                new ActivityMonitoringEvent(Desk, "Desk", 0.5, Nine.AddHours(3)));
            var zones = new List<StaffActivityReportZoneChannelContentDescription> { new StaffActivityReportZoneChannelContentDescription("Desk", Shop, Desk) };

            StaffActivityReportData data = new StaffActivityReportState(Nine.ToLocalTime(), Nine.AddHours(1).ToLocalTime(), zones).Build(archive, () => { });

            ActivityMonitoringReportData desk = data.ReportData[Shop].Single().Value;
            Assert.Equal("Desk", desk.ZoneName);
            Assert.Equal(new[] { 0.75, 0.25 }, desk.ToDictionary().Values);
            string file = Path.Combine(AppDataPaths.DataFolder, "activity.html");
            new ActivityMonitoringReportExportData(data, archive.GetChannels(), null).ExportToHtml(file);
            string html = File.ReadAllText(file);
            Assert.Contains("<h2>" + Shop + ": Desk</h2>", html);
            Assert.Contains("<td>75 %</td>", html);
            Assert.DoesNotContain("Counter", html);

            // Nothing in the period: no report, and an export of none is refused (the report then says so).
            Assert.Null(new StaffActivityReportState(Nine.AddDays(1), Nine.AddDays(2), zones).Build(archive, () => { }));
            Assert.Throws<ArgumentNullException>(() => new ActivityMonitoringReportExportData(null, archive.GetChannels(), null));
        }

        [Fact]
        public void IdleTimesKeepTheirTenSecondFloorAndNewZonesTakeTheSelectedZonesTime()
        {
            var settings = ActivityMonitoringSettings.DefaultSettings();
            settings.MonitoringZones[0].InactiveTime = TimeSpan.FromMinutes(2);
            var viewModel = new AnalystSettingsViewModel(settings, Shop);

            viewModel.InactiveSeconds = 5;
            Assert.Equal(0, viewModel.MinInactiveSeconds);
            viewModel.InactiveMinutes = 0;
            Assert.Equal(10, viewModel.MinInactiveSeconds);
            Assert.Equal(10, viewModel.InactiveSeconds);

            viewModel.ZoneEditorVm.Zones.Add(new ZoneBase());
            Assert.Equal(new[] { "Zone default name 1", "Zone default name 2" }, viewModel.ZonesList.Select(zone => zone.Name));
            ActivityMonitoringSettings updated = viewModel.UpdateSettings();
            Assert.Equal(TimeSpan.FromSeconds(10), updated.MonitoringZones[1].InactiveTime);
            // The settings given are left as they were.
            Assert.Equal(TimeSpan.FromMinutes(2), settings.MonitoringZones[0].InactiveTime);
        }

        [Fact]
        public void AZoneDrawnWithNoZoneSelectedTakesTheDefaultIdleTime()
        {
            var viewModel = new AnalystSettingsViewModel(ActivityMonitoringSettings.DefaultSettings(), Shop) { SelectedIndex = -1 };

            viewModel.ZoneEditorVm.Zones.Add(new ZoneBase());

            Assert.Equal(TimeSpan.FromSeconds(10), viewModel.UpdateSettings().MonitoringZones[1].InactiveTime);
        }

        [Fact]
        public void SettingsWithoutADrawnZoneAreNotSaved()
        {
            var settings = ActivityMonitoringSettings.DefaultSettings();
            settings.MonitoringZones[0].Map = new byte[30, 40];
            var viewModel = new AnalystSettingsViewModel(settings, Shop);
            var user = new Mock<IUserInteractiveService>();
            FieldInjector.Inject(viewModel, Mock.Of<IServiceLocator>(locator => locator.GetService(typeof(IUserInteractiveService)) == user.Object));

            Assert.False(viewModel.ProcessOkAsync().Result);
            user.Verify(u => u.ShowInfo("Mark the zone before saving the settings"));
        }
    }
}
