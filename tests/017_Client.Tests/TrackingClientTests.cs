using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using GUISDK;
using Tracking.Client;
using Tracking.Common;
using Tracking.Common.Events.StatusEvents;
using Xunit;

namespace Tracking.Tests
{
    public class TrackingClientTests
    {
        private static readonly Guid TrackingAnalystId = new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0");

        private static TrackingChannelSettings Settings(params TrackingAlertZone[] alerts) =>
            new TrackingChannelSettings(alerts.ToList(), new Rect(0, 0, 0.05, 0.05), new Rect(0, 0, 0.7, 0.7), new ZoneBase(40, 30), false);

        [Fact]
        public void TheAnalystClientReportsZonesAndCopiesSettingsAsTheConfigStoresThem()
        {
            // The plug-in class registers it with the overlay, whose WPF drawing types Mono can't load.
            IVideoAnalystClient client = new TrackingAnalystClient();
            var settings = Settings(new TrackingAlertZone(AlertZoneType.LineIntersection), new TrackingAlertZone(AlertZoneType.MovingInZone));

            var copy = (TrackingChannelSettings)client.GetChannelSpecificSettingsCopy(settings);

            Assert.Equal(TrackingAnalystId, client.GetType().GUID);
            Assert.Equal(settings.Alerts.Select(a => a.ZoneId), client.GetZones(settings).Select(z => z.Id));
            Assert.Empty(client.GetZones(null));
            Assert.NotSame(settings.Alerts[0], copy.Alerts[0]);
            Assert.Equal(settings.Alerts[0].Points, copy.Alerts[0].Points);
        }

        [Fact]
        public void OldSettingsReadForTheClientAreUpgraded()
        {
            var old = new ChannelSettings { ObjectClasses = ObjectClasses.Person };
            byte[] stored;
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, old);
                stored = stream.ToArray();
            }

            var upgraded = SettingsSerializer.DeserializeAnalystSettings(typeof(TrackingAnalystClient), stored);

            Assert.Equal(DetectionClasses.Person, Assert.IsType<TrackingChannelSettings>(upgraded).Alerts.Single().DetectionClasses);
        }

        [Fact]
        public void TheEditorAddsDeletesAndValidatesAlertZones()
        {
            var vm = new TrackingChannelViewModel(Guid.NewGuid(), Settings());
            Assert.False(vm.AreAllPropertiesValid);

            vm.AddNewAlertCommand.Execute(AlertZoneType.LineIntersection);
            vm.AddNewAlertCommand.Execute(AlertZoneType.LineIntersection);
            vm.AddNewAlertCommand.Execute("not a type");

            Assert.Equal(2, vm.Alerts.Count);
            Assert.NotEqual(vm.Alerts[0].Name, vm.Alerts[1].Name);
            Assert.Same(vm.Alerts[1], vm.SelectedAlert);
            Assert.True(vm.AreAllPropertiesValid);

            vm.SelectedAlert.Name = " ";
            Assert.False(vm.AreAllPropertiesValid);
            vm.SelectedAlert.Name = "Gate";
            vm.SelectedAlert.Points = new List<Point> { new Point(0.1, 0.1) };
            Assert.False(vm.AreAllPropertiesValid);
            vm.SelectedAlert.Points = new List<Point> { new Point(0.1, 0.1), new Point(0.9, 0.9) };
            vm.SelectedAlert.Direction = AlertZoneDirection.DirectionSecond;
            Assert.True(vm.AreAllPropertiesValid);

            vm.SelectedAlert = vm.Alerts[0];
            vm.DeleteAlertCommand.Execute(null);
            Assert.Equal("Gate", vm.SelectedAlert.Name);
        }

        [Fact]
        public void SavedEditsReachTheChannelSettings()
        {
            var vm = new TrackingChannelViewModel(Guid.NewGuid(), Settings(new TrackingAlertZone(AlertZoneType.LongTimeZoneMoving)));
            vm.SelectedAlert.Time = 12;
            vm.UseAdvancedTracking = true;

            Assert.Equal(30, vm.ToChannelSettings().Alerts.Single().Time);
            vm.SaveSettingsCommand.Execute(null);
            var saved = vm.ToChannelSettings();

            Assert.Equal(12, saved.Alerts.Single().Time);
            Assert.True(saved.UseAdvancedTracking);
            Assert.True(vm.SelectedAlert.UseAdvancedTracking);
            vm.SelectedAlert.Time = 0;
            Assert.False(vm.AreAllPropertiesValid);
        }

        [Fact]
        public void TrackerWarningsShowOneLinePerKind()
        {
            var warnings = new AlertListViewModel();

            warnings.PutMessage(new FpsEvent(4, true));
            warnings.PutMessage(new FpsEvent(5, true));
            warnings.PutMessage(new GpuNotWorkingEvent());
            Assert.Equal(2, warnings.Messages.Count);
            Assert.Contains("5", warnings.Messages[0]);

            warnings.PutMessage(new FpsEvent(25, false));
            Assert.Single(warnings.Messages);
            warnings.Clear();
            Assert.Empty(warnings.Messages);
        }
    }
}
