using System;
using System.Linq;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Newtonsoft.Json;
using Xunit;

namespace CommonTools.Tests
{
    public class TrajectoryTests
    {
        private static readonly DateTime Start = new DateTime(2026, 1, 1);

        private static TrajectoryNode Node(double x, int second, bool byTracker = false)
        {
            return new TrajectoryNode(new Rect(x, 0.4, 0.1, 0.1), Start.AddSeconds(second), null, byTracker);
        }

        [Fact]
        public void AddNodeFollowsMovementLossAndDetectorTime()
        {
            var moving = new Trajectory();
            for (int i = 0; i < 4; i++)
                moving.AddNode(Node(0.1 * i, i), false);
            moving.AddNode(null, trackingLost: true);
            moving.AddNode(Node(0.5, 5, byTracker: true), false);

            Assert.Equal(StuckStatus.Moving, moving.StuckStatus);
            Assert.Equal(5, moving.Nodes.Count);
            Assert.Equal(0, moving.FramesWithoutUpdate);
            Assert.Equal(Start.AddSeconds(3), moving.LastUpdateByDetectorTime);
            Assert.Equal(0.55, moving.Nodes.Last().ObjPoint.X, 9);

            var standing = new Trajectory();
            for (int i = 0; i < 4; i++)
                standing.AddNode(Node(0.2, i), false);
            standing.AddNode(null, trackingLost: true);
            Assert.Equal(StuckStatus.Stuck, standing.StuckStatus);
            Assert.Equal(1, standing.FramesWithoutUpdate);
        }

        [Fact]
        public void LongTrajectoriesAreCutToFiveHundredNodesStartingAtADetection()
        {
            var trajectory = new Trajectory();
            for (int i = 0; i < 500; i++)
                trajectory.AddNode(Node(0.001 * i, i, byTracker: i == 1 || i == 2), false);

            trajectory.AddNode(Node(0.6, 500), false);

            Assert.Equal(498, trajectory.Nodes.Count);
            Assert.False(trajectory.Nodes[0].CreatedByMosse);
            Assert.Throws<IndexOutOfRangeException>(() => Trajectory.GetLastNodeCreatedFromDetection(new Trajectory()));
        }

        [Fact]
        public void ThinningKeepsEndsAndDistantNodes()
        {
            var trajectory = new Trajectory();
            foreach (var x in new[] { 0.0, 0.004, 0.012, 0.02 })
                trajectory.AddNode(new TrajectoryNode(new Rect(x, 0, 0, 0), Start, null, false), false);

            var thinned = trajectory.GetThinnedOutTrajectoryByPreviousPointRegion(0.01);

            Assert.Equal(new[] { 0.0, 0.012, 0.02 }, thinned.Nodes.Select(n => n.ObjRect.X));
            Assert.Equal(trajectory.Id, thinned.Id);
            // Pairs three apart, both inside the frame: nodes 0 and 3.
            Assert.Equal(new[] { 0.0, 0.02 }, trajectory.GetThinnedOutTrajectory().Nodes.Select(n => n.ObjRect.X));
        }

        [Fact]
        public void NewAlertZonesTakeTheShapeOfTheirType()
        {
            var line = new AlertZone(AlertZoneType.LineIntersection);
            var dwell = new AlertZone(AlertZoneType.LongTimeZoneMoving);
            var zone = new AlertZone(AlertZoneType.MovingInZone);

            Assert.Equal(2, line.Points.Count);
            Assert.False(line.IsZoneAlert);
            Assert.Equal(new Point(0.75, 0.25), dwell.Points[1]);
            Assert.True(dwell.IsZoneAlert);
            Assert.Equal(new Point(1, 1), zone.Points[2]);
            Assert.Equal(AlertZoneDirection.DirectionOne, zone.Direction);
            Assert.NotEqual(line.ZoneId, zone.ZoneId);
        }

        [Fact]
        public void ZonesAndTrajectoriesSurviveAJsonRoundTrip()
        {
            var zone = new AlertZone(Guid.NewGuid(), "Gate", AlertZoneType.LineIntersection, new[] { new Point(0.1, 0.2), new Point(0.3, 0.4) }.ToList(), AlertZoneDirection.DirectionSecond);
            var trajectory = new Trajectory();
            trajectory.AddNode(Node(0.1, 1), false);

            var zoneBack = JsonConvert.DeserializeObject<AlertZone>(JsonConvert.SerializeObject(zone));
            var trajectoryBack = JsonConvert.DeserializeObject<Trajectory>(JsonConvert.SerializeObject(trajectory));

            Assert.Equal(zone.ZoneId, zoneBack.ZoneId);
            Assert.Equal(zone.Points, zoneBack.Points);
            Assert.Equal(AlertZoneDirection.DirectionSecond, zoneBack.Direction);
            Assert.Equal(trajectory.Id, trajectoryBack.Id);
            Assert.Equal(trajectory.Nodes[0].ObjRect, trajectoryBack.Nodes[0].ObjRect);
        }
    }
}
