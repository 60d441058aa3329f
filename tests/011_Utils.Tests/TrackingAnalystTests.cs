using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using Tracking.Common;
using Tracking.Common.Events;
using Tracking.Common.Events.StatusEvents;
using Xunit;

namespace Tracking.Tests
{
    public class TrackingAnalystTests
    {
        internal static readonly DateTime Start = new DateTime(2026, 1, 1, 12, 0, 0);

        /// <summary>A trajectory of detector nodes whose centres pass through the given x values, one per second.</summary>
        internal static Trajectory Walk(params double[] centresX)
        {
            var trajectory = new Trajectory();
            for (int i = 0; i < centresX.Length; i++)
                trajectory.AddNode(new TrajectoryNode(new Rect(centresX[i] - 0.05, 0.45, 0.1, 0.1), Start.AddSeconds(i), null, false), false);
            return trajectory;
        }

        internal static TrackingAlertZone Line(AlertZoneDirection direction) =>
            new TrackingAlertZone(Guid.NewGuid(), "Gate", AlertZoneType.LineIntersection, new List<Point> { new Point(0.5, 0), new Point(0.5, 1) },
                direction, 30, DetectionClasses.Person, DetectionSubClasses.All);

        private static readonly ImageData Frame = new ImageData { Timestamp = Start.AddSeconds(3) };

        private readonly List<(RawEvent Event, bool NeedToSave)> _events = new List<(RawEvent, bool)>();

        private DependentVideoAnalyst StartAnalyst(TrackingChannelSettings settings)
        {
            var host = new PluginHost(new McLogManager(Path.Combine(Path.GetTempPath(), "tracking-tests.log")), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(TrackingChannelSettings).Assembly, typeof(TrackingAlertZone).Assembly, typeof(ProcessorFactory).Assembly });
            var analyst = (DependentVideoAnalyst)Activator.CreateInstance(host.Analysts.Single(), true);
            analyst.GenerateEvent = (rawEvent, needToSave) => _events.Add((rawEvent, needToSave));
            var environment = new PluginEnvironment { pluginSettings = new PluginSettings { channelSpecificSettings = settings } };
            analyst.Initialize(Guid.NewGuid(), null, environment, null);
            return analyst;
        }

        private static TrackingChannelSettings Settings(bool advanced, params TrackingAlertZone[] alerts) =>
            new TrackingChannelSettings(alerts.ToList(), new Rect(0, 0, 0.05, 0.05), new Rect(0, 0, 0.7, 0.7), new ZoneBase(40, 30), advanced);

        [Fact]
        public void TheServerPluginRaisesALineCrossingForATrackedObject()
        {
            var analyst = StartAnalyst(Settings(false, Line(AlertZoneDirection.Both)));

            analyst.ProcessFrame(Frame, null, new TrackingAnalystData(new[] { Walk(0.3, 0.4, 0.55, 0.65) }, AnalystStatusCodes.None, 25));

            Assert.Equal(new Guid("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0"), analyst.GetType().GUID);
            Assert.IsType<TrackResolveEvent>(_events[0].Event);
            var alert = Assert.IsType<TrackAlertSaveableEvent>(_events[1].Event);
            Assert.True(_events[1].NeedToSave);
            Assert.Equal(AlertZoneType.LineIntersection, alert.AlertType);
            Assert.Equal("Gate", alert.Comment);
            Assert.Equal(Start.AddSeconds(3), alert.EventTime);
            Assert.Equal(0.6, alert.XIface, 3);
            var fps = Assert.IsType<FpsEvent>(_events[2].Event);
            Assert.False(fps.IsLow);
        }

        [Fact]
        public void ObjectsOutsideTheSizeOrDetectionZoneAreIgnored()
        {
            var settings = Settings(false, Line(AlertZoneDirection.Both));
            for (int column = 20; column < 40; column++)
                for (int row = 0; row < 30; row++)
                    settings.Zone.Map[row, column] = 0;
            var analyst = StartAnalyst(settings);
            var big = new Trajectory();
            big.AddNode(new TrajectoryNode(new Rect(0.1, 0.1, 0.8, 0.8), Start, null, false), false);

            analyst.ProcessFrame(Frame, null, new TrackingAnalystData(new[] { Walk(0.3, 0.4, 0.55, 0.65), big }, AnalystStatusCodes.None, 5));

            // The walker ends in the right half, cut out of the zone: only the low FPS report is left.
            Assert.True(Assert.IsType<FpsEvent>(Assert.Single(_events).Event).IsLow);
        }

        [Fact]
        public void EngineStateStopsOrOnlyReportsProcessing()
        {
            var basic = StartAnalyst(Settings(false, Line(AlertZoneDirection.Both)));
            basic.ProcessFrame(Frame, null, new TrackingAnalystData(new[] { Walk(0.3, 0.4, 0.55, 0.65) }, AnalystStatusCodes.ModuleNotInstalled, -1));
            Assert.IsType<ModuleNotInstalledEvent>(Assert.Single(_events).Event);
            _events.Clear();

            var advanced = StartAnalyst(Settings(true, Line(AlertZoneDirection.Both)));
            var walker = Walk(0.3, 0.4, 0.55, 0.65);
            advanced.ProcessFrame(Frame, null, new TrackingAnalystData(new[] { walker }, AnalystStatusCodes.GpuError, -1));

            // The GPU problem is reported and the frame still processed; an unlabelled object passes no class filter.
            Assert.IsType<GpuNotWorkingEvent>(Assert.Single(_events).Event);
            // The tracking module of the neural engine is not installed on this machine.
            Assert.Equal(Supported.NotSupported, advanced.GetInitializationStatus());
        }
    }
}
