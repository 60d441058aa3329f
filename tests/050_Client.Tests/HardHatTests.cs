using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis;
using GUISDK;
using HardHatDetection.Common;
using HardHatDetection.Common.Events;
using HardHatDetection.Common.TrajectoryStates;
using Moq;
using Xunit;
using Rect = System.Windows.Rect;

namespace HardHatDetection.Tests
{
    public class HardHatTests
    {
        private static readonly Guid Gate = Guid.NewGuid();

        private static SafetyGearTrajectoryState Worker(Rect rect, HeadDetectionResultType head, bool alarm)
        {
            return new SafetyGearTrajectoryState(head, SafetyVestResultType.None, ClothesColorResultType.None, rect, alarm, 0, false, false, false, 0, 0, 0);
        }

        [Fact]
        public void TheOverlayKeepsOneAlertPerWorkerWithAllItsViolationsAndMergesTrackedBoxesIntoIt()
        {
            var alerts = new List<TimedTrajectory>();
            var worker = new Rect(0.1, 0.1, 0.2, 0.4);

            Assert.True(SafetyGearOverlay.TryAddEventToAlerts(new HardHatDetectionAlertEvent(Gate, 0, worker), alerts));
            Assert.True(SafetyGearOverlay.TryAddEventToAlerts(new HardHatDetectionAlertEvent(Gate, 1, new Rect(0.101, 0.1, 0.2, 0.4)), alerts));
            Assert.False(SafetyGearOverlay.TryAddEventToAlerts(new StatusEvent(1), alerts));

            SafetyGearTrajectoryState alert = alerts.Single().trajectoryState;
            Assert.Equal(HeadDetectionResultType.NoHardhatDetected, alert.HeadDetectionResult);
            Assert.Equal(SafetyVestResultType.NoSafetyVestDetected, alert.SafetyVestResult);
            Assert.Equal(Gate, alerts.Single().channelId);

            // A tracked box over the alert (IoU above 0.7) joins it, keeping the alert's place; one elsewhere stays apart.
            var boxes = new TrajectoryStateVisualizationEvent(new List<TrajectoryState>
            {
                Worker(new Rect(0.12, 0.1, 0.2, 0.4), HeadDetectionResultType.HardhatDetected, false),
                Worker(new Rect(0.7, 0.5, 0.1, 0.3), HeadDetectionResultType.HardhatDetected, false),
            });
            IReadOnlyList<SafetyGearTrajectoryState> shown = SafetyGearOverlay.CombineAllBoxes(boxes, alerts);
            Assert.Equal(2, shown.Count);
            SafetyGearTrajectoryState merged = shown.Single(s => s.LastNodeRect.X < 0.5);
            Assert.Equal(new Rect(0.101, 0.1, 0.2, 0.4), merged.LastNodeRect);
            Assert.Equal(HeadDetectionResultType.NoHardhatDetected, merged.HeadDetectionResult);
            Assert.True(merged.NoHardhat);
            Assert.Equal(HeadDetectionResultType.HardhatDetected, shown.Single(s => s.LastNodeRect.X > 0.5).HeadDetectionResult);
        }

        private static T Eventually<T>(Func<T> read, Func<T, bool> done)
        {
            for (int i = 0; i < 100 && !done(read()); i++)
            {
                Thread.Sleep(50);
            }
            return read();
        }

        [Fact]
        public void TheSettingsKeepTheAlertsAndTellWhatTheServerSaysOfTheModule()
        {
            var line = new AlertZone(Guid.NewGuid(), "Gate line", AlertZoneType.LineIntersection, new List<System.Windows.Point> { new System.Windows.Point(0, 0.5), new System.Windows.Point(1, 0.5) }, AlertZoneDirection.DirectionOne);
            var settings = new ChannelSpecificSettings(new List<AlertInfo> { new AlertInfo(true, true, false, new List<Color> { Color.Orange }, line) },
                new Rect(0, 0, 0.05, 0.1), new Rect(0, 0, 0.5, 0.9), new ZoneBase(), true);
            var host = new Mock<ISettingsHost>();
            host.Setup(h => h.GetAdditionalInfoFromServer(null)).Returns(1);

            var viewModel = new HardHatSettingsViewModel(Gate, settings, host.Object);

            Assert.Equal("The neural network module is not installed or not licensed in full", Eventually(() => viewModel.ErrorMessage, m => m != null));
            Assert.True(viewModel.ErrorOccurred);
            viewModel.AddZoneAlertCommand.Execute(null);
            Assert.Equal(new[] { "Gate line", "Description moving in zone" }, viewModel.Alerts.Select(a => a.Name));
            viewModel.SelectedAlert.CheckHardHat = false;
            Assert.False(viewModel.AreAllPropertiesValid);
            viewModel.DeleteAlertCommand.Execute(null);
            Assert.True(viewModel.AreAllPropertiesValid);

            ChannelSpecificSettings built = viewModel.BuildChannelSettings();
            AlertInfo alert = built.AlertInfos.Single();
            Assert.Equal(line.ZoneId, alert.AlertZone.ZoneId);
            Assert.True(alert.CheckSafetyVest);
            Assert.Equal(new[] { Color.Orange }, alert.WorkwearColors);
            Assert.True(built.UseAdvancedTracking);

            // A server that can't be asked is named in the message.
            host.Setup(h => h.GetAdditionalInfoFromServer(null)).Returns(null);
            host.Setup(h => h.ServerUrl).Returns("http://127.0.0.1:8080");
            var unreachable = new HardHatSettingsViewModel(Gate, settings, host.Object);
            Assert.EndsWith(" http://127.0.0.1:8080", Eventually(() => unreachable.ErrorMessage, m => m != null));
        }
    }
}
