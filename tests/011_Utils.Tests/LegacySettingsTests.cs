using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Tracking.Common;
using Xunit;

namespace Tracking.Tests
{
    public class LegacySettingsTests
    {
        private static byte[] Stored(ChannelSettings oldSettings)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, oldSettings);
                return stream.ToArray();
            }
        }

        [Fact]
        public void OldTrackerSettingsAreUpgradedWhenReadForTheAnalyst()
        {
            var old = new ChannelSettings { ObjectClasses = ObjectClasses.Person | ObjectClasses.Lorry, UseAdvancedTracking = true };
            old.Alerts.Add(new Alert
            {
                ProcessorGuid = Guid.NewGuid(), Name = "Door", AlertType = AlertType.LongTimeZoneMoving, Direction = Direction.DirectionSecond, Time = 12,
                Points = new List<Point> { new Point(0.1, 0.1), new Point(0.9, 0.1), new Point(0.9, 0.9) },
            });

            var upgraded = (TrackingChannelSettings)SettingsSerializer.DeserializeAnalystSettings(typeof(ProcessorFactory).Assembly.GetType("TrackingAnalyst"), Stored(old));

            var alert = upgraded.Alerts.Single();
            Assert.Equal(old.Alerts[0].ProcessorGuid, alert.ZoneId);
            Assert.Equal(AlertZoneType.LongTimeZoneMoving, alert.Type);
            Assert.Equal(AlertZoneDirection.DirectionSecond, alert.Direction);
            Assert.Equal(12, alert.Time);
            Assert.Equal(DetectionClasses.Person | DetectionClasses.Truck, alert.DetectionClasses);
            Assert.True(upgraded.UseAdvancedTracking);
            Assert.Equal(0.05, upgraded.MinObjectSize.Width, 6);

            var withoutAlerts = (TrackingChannelSettings)new TrackerSettingsCompatibility().Deserialize(Stored(new ChannelSettings { ObjectClasses = ObjectClasses.Car }));
            Assert.Equal(AlertZoneType.MovingInZone, withoutAlerts.Alerts.Single().Type);
            Assert.Equal(DetectionClasses.Car, withoutAlerts.Alerts.Single().DetectionClasses);
        }
    }
}
