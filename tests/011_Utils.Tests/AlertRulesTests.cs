using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Tracking.Common;
using Xunit;
using static Tracking.Tests.TrackingAnalystTests;

namespace Tracking.Tests
{
    public class AlertRulesTests
    {
        private static TrackingAlertZone Area(AlertZoneType type, int seconds = 30) =>
            new TrackingAlertZone(Guid.NewGuid(), "Area", type, new List<Point> { new Point(0.5, 0), new Point(1, 0), new Point(1, 1), new Point(0.5, 1) },
                AlertZoneDirection.Both, seconds, DetectionClasses.Person, DetectionSubClasses.All);

        private static Trajectory Labelled(string label, params double[] centresX)
        {
            var trajectory = new Trajectory();
            for (int i = 0; i < centresX.Length; i++)
                trajectory.AddNode(new TrajectoryNode(new Rect(centresX[i] - 0.05, 0.45, 0.1, 0.1), Start.AddSeconds(i),
                    new DetectionAndTrackingData(label, 0, null, null, null, default(Gardalor.Analysis.VehicleCategories), null), false), false);
            return trajectory;
        }

        [Fact]
        public void LineCrossingHonoursTheDirectionAndReportsEachCrossingOnce()
        {
            var forward = Walk(0.3, 0.4, 0.55, 0.65);
            var backward = Walk(0.65, 0.55, 0.4, 0.3);
            var one = new LineCrossRule(Line(AlertZoneDirection.DirectionOne), false);

            Assert.Single(one.Process(forward));
            Assert.Empty(one.Process(forward));
            Assert.Empty(new LineCrossRule(Line(AlertZoneDirection.DirectionOne), false).Process(backward));
            Assert.Empty(new LineCrossRule(Line(AlertZoneDirection.DirectionSecond), false).Process(forward));
            Assert.Single(new LineCrossRule(Line(AlertZoneDirection.DirectionSecond), false).Process(backward));
            Assert.Empty(new LineCrossRule(Line(AlertZoneDirection.Both), false).Process(Walk(0.1, 0.2, 0.3, 0.4)));
            var bent = Line(AlertZoneDirection.Both);
            bent.Points.Add(new Point(0.2, 0.2));
            Assert.Throws<ArgumentException>(() => new LineCrossRule(bent, false));
        }

        [Fact]
        public void ACrossingIsNotReportedAgainWhileTheObjectWalksOn()
        {
            var walker = Walk(0.3, 0.4, 0.55, 0.65);
            var rule = new LineCrossRule(Line(AlertZoneDirection.Both), false);

            Assert.Single(rule.Process(walker));
            walker.AddNode(new TrajectoryNode(new Rect(0.7, 0.45, 0.1, 0.1), Start.AddSeconds(4), null, false), false);
            Assert.Empty(rule.Process(walker));
        }

        [Fact]
        public void ZoneRuleRaisesWhileInsideAndMarksOnlyOneEventPerCooldownForSaving()
        {
            var rule = ProcessorFactory.CreateRules(new TrackingChannelSettings(new List<TrackingAlertZone> { Area(AlertZoneType.MovingInZone) },
                new Rect(), new Rect(), null, false), false).Single();
            var walker = Walk(0.6, 0.7);

            var first = rule.Process(walker);
            walker.AddNode(new TrajectoryNode(new Rect(0.7, 0.45, 0.1, 0.1), Start.AddSeconds(3), null, false), false);
            var soon = rule.Process(walker);
            walker.AddNode(new TrajectoryNode(new Rect(0.7, 0.45, 0.1, 0.1), Start.AddSeconds(7), null, false), false);
            var later = rule.Process(walker);

            Assert.IsType<ZoneEventGenerator>(rule);
            Assert.IsType<TrackAlertSaveableEvent>(Assert.Single(first));
            Assert.IsNotType<TrackAlertSaveableEvent>(Assert.Single(soon));
            Assert.IsType<TrackAlertSaveableEvent>(Assert.Single(later));
            Assert.Empty(rule.Process(Walk(0.1, 0.2)));
            walker.AddNode(null, trackingLost: true);
            Assert.Empty(rule.Process(walker));
            var line = Area(AlertZoneType.MovingInZone);
            line.Points.RemoveRange(2, 2);
            Assert.Throws<ArgumentException>(() => new ZoneEventGenerator(line, false));
        }

        [Fact]
        public void DwellRuleWaitsForTheSetTimeInTheZone()
        {
            var rule = (DwellRule)ProcessorFactory.CreateRules(new TrackingChannelSettings(new List<TrackingAlertZone> { Area(AlertZoneType.LongTimeZoneMoving, 3) },
                new Rect(), new Rect(), null, false), false).Single();
            var stayer = Walk(0.7);

            Assert.Empty(rule.Process(stayer));
            for (int second = 1; second <= 3; second++)
                stayer.AddNode(new TrajectoryNode(new Rect(0.65, 0.45, 0.1, 0.1), Start.AddSeconds(second), null, false), false);

            var alert = Assert.IsType<TrackAlertSaveableEvent>(Assert.Single(rule.Process(stayer)));
            Assert.Equal(AlertZoneType.LongTimeZoneMoving, alert.AlertType);
        }

        [Fact]
        public void AdvancedTrackingFiltersByClassAndIgnoresStandingObjects()
        {
            var zone = Line(AlertZoneDirection.Both);
            var rule = new LineCrossRule(zone, true);

            Assert.Empty(rule.Process(Labelled("car", 0.3, 0.4, 0.55, 0.65)));
            Assert.Empty(rule.Process(Labelled("person", 0.45, 0.45, 0.55, 0.55)));
            var alert = (TrackAlertEvent)Assert.Single(rule.Process(Labelled("person", 0.3, 0.4, 0.55, 0.65)));
            Assert.Equal(DetectionClasses.Person, alert.DetectionClass);
        }
    }
}
