using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Services;
using Moq;
using QueueCounter.Common;
using Xunit;

namespace QueueCounter.Tests
{
    public class QueueCounterTests
    {
        private readonly List<Tuple<RawEvent, bool>> _events = new List<Tuple<RawEvent, bool>>();

        [Fact]
        public void ABackgroundModelCountsPeopleStandingInTheZoneAfterItHasLearnedTheScene()
        {
            VideoAnalyst analyst = StartAnalyst(QueueCounterSettings.DefaultSettings());
            var start = new DateTime(2024, 3, 1, 9, 0, 0, DateTimeKind.Utc);
            var motion = new MotionMap(80, 60, new List<MotionObject>());

            // Six minutes of the empty scene (the slow model learns for 360 s), four frames a second.
            for (int i = 0; i <= 1440; i++)
            {
                analyst.ProcessFrame(Frame(start.AddMilliseconds(250 * i), false), motion, Background());
            }

            Assert.Equal(-1, Counts().First().Data[0].Cnt);
            Assert.Empty(_events.Where(e => e.Item1 is QueueCountAlertEvent));

            // A crowd of 24 x 16 of the model's 80 x 60 pixels comes into the zone for 15 s.
            for (int i = 1441; i <= 1500; i++)
            {
                analyst.ProcessFrame(Frame(start.AddMilliseconds(250 * i), true), motion, Background());
            }

            // A person is 8 x 6 pixels there (HumanRect 0.1 x 0.1), counted from 55% of it: 384 / 26.4 = 14.
            Assert.Equal(14, Counts().Last().Data[0].Cnt);
            Assert.Equal("0:14;", _events.Select(e => e.Item1).OfType<QueueCountEvent>().Last().Comment);
            var alert = _events.Single(e => e.Item1 is QueueCountAlertEvent);
            Assert.True(alert.Item2);
            // Alerts follow the count smoothed over 10 s: the first above CntMax (10) is 11; then 120 s pass before the next.
            Assert.Equal(11, ((QueueCountAlertEvent)alert.Item1).CurrentCount);
            Assert.Equal(QueueCounterSettings.DefaultSettings().DetectionAreas[0].Name, ((QueueCountAlertEvent)alert.Item1).ZoneName);
        }

        [Fact]
        public void MotionIsCountedInTheZonesItOverlapsAndNotInStandingPeopleZones()
        {
            var settings = QueueCounterSettings.DefaultSettings();
            settings.QueueCountingMethod = QcMethod.OldMethod;
            settings.HumanRect = new Rect(0, 0, 0.1, 0.2);
            settings.DetectionAreas = new List<DetectZoneDef>
            {
                new DetectZoneDef { Name = "Left", Zone = new Rect(0, 0, 0.5, 1), CntMax = 10 },
                new DetectZoneDef { Name = "Right", Zone = new Rect(0.5, 0, 0.5, 1), CntMax = 10 },
                new DetectZoneDef { Name = "Still", Zone = new Rect(0, 0, 1, 1), StandingPeopleMode = true },
            };
            VideoAnalyst analyst = StartAnalyst(settings);

            // 3000 moving pixels in a box half inside the left zone of a 100 x 100 map: 1500 / 10000 / 0.012 = 12.
            var motion = new MotionMap(100, 100, new List<MotionObject> { new MotionObject(new Rect(30, 10, 40, 20), 3000) });
            analyst.ProcessFrame(Frame(DateTime.UtcNow, false), motion, Background());

            QueueCountVisEvent counts = Counts().Single();
            Assert.Equal(new[] { 12, 12, -1 }, counts.Data.Select(d => d.Cnt));
            Assert.Equal(new[] { "Left", "Right" }, _events.Select(e => e.Item1).OfType<QueueCountAlertEvent>().Select(a => a.ZoneName));
        }

        [Fact]
        public void ACounterBuiltFromResizeParametersTakesAFrame()
        {
            object holder = Activator.CreateInstance(Assembly.Load("012_part").GetType("ResizeParameters"));
            holder.GetType().GetField("XScale").SetValue(holder, 0.5f);
            holder.GetType().GetField("TimeFast").SetValue(holder, 5f);
            holder.GetType().GetField("Brightness").SetValue(holder, 360f);
            holder.GetType().GetField("TargetSize").SetValue(holder, new System.Drawing.Size(80, 60));
            var counter = (BackgroundZoneCounter)Activator.CreateInstance(typeof(BackgroundZoneCounter), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { new ImageResizer(), new ImageCreator(), holder }, null);
            var settings = QueueCounterSettings.DefaultSettings();

            int[] counts = counter.GetAnalysisValues(Frame(DateTime.UtcNow, false), new MotionMap(80, 60, new List<MotionObject>()), settings.DetectionAreas, settings);

            Assert.Equal(new[] { -1 }, counts);
        }

        private VideoAnalyst StartAnalyst(QueueCounterSettings settings)
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(QueueCountEvent).Assembly, Assembly.Load("012_part") });
            Type analystType = host.Analysts.Single();
            Assert.Contains(typeof(QueueCountVisEvent), host.ExternalEvents);

            var toolSet = new Mock<IPluginAnalystToolSet>();
            toolSet.Setup(t => t.ImageResizer).Returns(new ImageResizer());
            toolSet.Setup(t => t.ImageCreator).Returns(new ImageCreator());
            var analyst = (VideoAnalyst)Activator.CreateInstance(analystType);
            analyst.GenerateEvent = (e, save) => _events.Add(Tuple.Create(e, save));
            analyst.Initialize(Guid.NewGuid(), toolSet.Object, new PluginEnvironment { pluginSettings = new PluginSettings { channelSpecificSettings = settings } });
            return analyst;
        }

        private IEnumerable<QueueCountVisEvent> Counts()
        {
            return _events.Select(e => e.Item1).OfType<QueueCountVisEvent>();
        }

        /// <summary>
        /// A grey 160 x 120 BGR frame; with the crowd, a white block of 48 x 32 pixels at (40, 40).
        /// </summary>
        private static ImageData Frame(DateTime time, bool withCrowd)
        {
            var data = new byte[160 * 120 * 3];
            for (int y = 0; y < 120; y++)
            {
                for (int x = 0; x < 160; x++)
                {
                    bool crowd = withCrowd && x >= 40 && x < 88 && y >= 40 && y < 72;
                    data[(y * 160 + x) * 3] = data[(y * 160 + x) * 3 + 1] = data[(y * 160 + x) * 3 + 2] = crowd ? (byte)250 : (byte)90;
                }
            }

            return new ImageData(160, 120, data, time, 24, 160 * 3);
        }

        private static BackgroundImage Background()
        {
            return new BackgroundImage(new ImageData());
        }
    }
}
