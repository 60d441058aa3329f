using System;
using System.Collections.Generic;
using System.Windows;
using Xunit;

namespace CommonTools.Tests
{
    public class TrackingAssignmentSolverTests
    {
        [Fact]
        public void MatchPointsLinksEachPointToItsNearestSuccessor()
        {
            var previous = new[] { new Point(0, 0), new Point(10, 0), new Point(20, 0) };
            var next = new[] { new Point(21, 1), new Point(1, 1), new Point(11, 1) };

            Assert.Equal(new[] { 1, 2, 0 }, TrackingAssignmentSolver.MatchPoints(previous, next));
        }

        [Fact]
        public void PointsWithoutASuccessorOrPredecessorStayUnmatched()
        {
            var three = new[] { new Point(0, 0), new Point(50, 50), new Point(10, 0) };
            var two = new[] { new Point(11, 0), new Point(1, 0) };

            // More previous points than next: the far one gets -1.
            Assert.Equal(new[] { 1, -1, 0 }, TrackingAssignmentSolver.MatchPoints(three, two));
            // Fewer previous points than next: one entry per previous point.
            Assert.Equal(new[] { 2, 0 }, TrackingAssignmentSolver.MatchPoints(two, three));
            Assert.Throws<ArgumentException>(() => TrackingAssignmentSolver.MatchPoints(three, new Point[0]));
        }

        [Fact]
        public void SplitByTimeGapsStartsAGroupAfterALongGap()
        {
            var start = new DateTime(2026, 1, 1);
            var objs = new List<string> { "a", "b", "c", "d", "e" };
            var times = new List<DateTime> { start, start.AddMilliseconds(40), start.AddMilliseconds(80), start.AddMilliseconds(200), start.AddMilliseconds(240) };

            var groups = TrackingAssignmentSolver.SplitByTimeGaps(objs, times, 0.5);

            Assert.Equal(new[] { "a", "b", "c" }, groups[0]);
            Assert.Equal(new[] { "d", "e" }, groups[1]);
            // Even gaps keep one group; a count mismatch is refused.
            var even = new List<DateTime> { start, start.AddMilliseconds(40), start.AddMilliseconds(80), start.AddMilliseconds(120), start.AddMilliseconds(160) };
            Assert.Single(TrackingAssignmentSolver.SplitByTimeGaps(objs, even, 0.5));
            Assert.Throws<ArgumentException>(() => TrackingAssignmentSolver.SplitByTimeGaps(objs, times.GetRange(0, 4), 0.5));
        }

        [Fact]
        public void SplitByTimeGapsCountsTheFirstGap()
        {
            var start = new DateTime(2026, 1, 1);
            var objs = new List<string> { "a", "b", "c" };
            var times = new List<DateTime> { start, start.AddMilliseconds(40), start.AddMilliseconds(200) };

            var groups = TrackingAssignmentSolver.SplitByTimeGaps(objs, times, 0.5);

            Assert.Equal(new[] { "a", "b" }, groups[0]);
            Assert.Equal(new[] { "c" }, groups[1]);
        }

        [Fact]
        public void TrackGroupsAcrossFramesOpensANewPackForASuddenJump()
        {
            var start = new DateTime(2026, 1, 1);
            var times = new List<DateTime> { start, start.AddSeconds(1), start.AddSeconds(2), start.AddSeconds(3) };
            var objs = new List<List<string>> { new List<string> { "a0" }, new List<string> { "a1" }, new List<string> { "a2" }, new List<string> { "far" } };
            var points = new List<List<Point>>
            {
                new List<Point> { new Point(0, 0) }, new List<Point> { new Point(1, 0) }, new List<Point> { new Point(2, 0) },
                new List<Point> { new Point(50, 0) },
            };

            var packs = TrackingAssignmentSolver.TrackGroupsAcrossFrames(objs, points, times, 5);

            Assert.Equal(new[] { "a0", "a1", "a2" }, packs[0]);
            Assert.Equal(new[] { "far" }, packs[1]);
            times[1] = times[0];
            Assert.Throws<Exception>(() => TrackingAssignmentSolver.TrackGroupsAcrossFrames(objs, points, times, 5));
        }
    }
}
