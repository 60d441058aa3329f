using System.IO;
using System.Linq;
using CommonTools.Algorithms.Tracking;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Tracking.Common;
using Tracking.Common.Events;
using Xunit;

namespace Tracking.Tests
{
    public class TrackingEventsTests
    {
        [Fact]
        public void TheCommonPluginRegistersTheTrackingEventsAndZoneEventsKeepTheirZone()
        {
            var host = new PluginHost(new McLogManager(Path.Combine(Path.GetTempPath(), "tracking-common-tests.log")), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(TrackingAlertZone).Assembly });
            var zone = new TrackingAlertZone(AlertZoneType.LongTimeZoneMoving, DetectionClasses.Person, DetectionSubClasses.Bus);

            var zoneEvent = new TrackAlertZoneElementEvent { AlertZoneID = zone.ZoneId, Settings = zone };

            Assert.Equal(new[] { typeof(TrackElementEvent), typeof(TrackElementExEvent), typeof(TrackResolveEvent), typeof(TrackAlertEvent),
                typeof(TrackAlertSaveableEvent), typeof(TrackAlertZoneElementEvent) }, host.ExternalEvents);
            Assert.Equal(zone.ZoneId, zoneEvent.Settings.ZoneId);
            Assert.Equal(zone.Points, zoneEvent.Settings.Points);
            Assert.Equal(30, zoneEvent.Settings.Time);
            Assert.Equal(DetectionSubClasses.Bus, zoneEvent.Settings.DetectionSubClasses);
        }

        [Fact]
        public void TheGpuEventIsNotTakenForTheBaseStatusEvent()
        {
            Assert.NotEqual(typeof(Tracking.Common.Events.StatusEvents.StatusEvent).GUID, typeof(Tracking.Common.Events.StatusEvents.GpuNotWorkingEvent).GUID);
        }
    }
}
