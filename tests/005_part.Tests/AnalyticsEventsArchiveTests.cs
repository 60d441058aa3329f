using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using AutoZoom;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using MaskDetection.Common;
using PeopleCounting.Common;
using Server.Tests;
using SmokeFireDetectorLogic;
using Tampering.Common;
using Xunit;

namespace Tampering.Tests
{
    public class AnalyticsEventsArchiveTests
    {
        [Fact]
        public void TheServerLoadsTheAnalyticsPluginsAndKeepsTheirAlertsButNotTheirOverlayEventsInTheEventArchive()
        {
            var server = new TestServer(new[] { typeof(TestLicence).Assembly });
            foreach (string file in new[] { "005_part.dll", "026_SmokeFireDetectorLogic.dll", "034_part.dll", "075_part.dll", "076_Common.dll", "028_Common.dll", "048_CommonTools.dll", "GUISDK.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(server.Settings.PluginsFolder, file));
            }
            var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Settings.Port };
            var hall = new SecChannel { Id = Guid.NewGuid(), Name = "Hall" };
            var config = new CommonConfig { Servers = { secServer } };
            config.ChannelsConfig.RootSecObject.channels.Add(hall);
            config.ChannelsBindings[hall.Id] = new ChannelBindings { ServerId = secServer.Id };
            server.StoreConfig(config);

            using (server.Start())
            {
                var registered = server.Host.ServiceLocator.Resolve<PluginHost>().ExternalEvents.Select(type => type.Name).ToList();
                Assert.Contains("TamperingAlertEvent", registered);
                Assert.Contains("SmokeAlarmEvent", registered);
                Assert.Contains("AutoZoomEvent", registered);
                Assert.Contains("MaskDetectionAlertEvent", registered);
                Assert.Contains("PeopleCountingZoneAlertEvent", registered);

                // Each event is generated on the channel as a client's command is carried out (behind the request's licence check).
                RealTimeCameraChannel channel = server.Host.ServiceLocator.Resolve<IRtChannelsProvider>().GetRealTimeCameraChannel(hall.Id);
                var time = new DateTime(2026, 2, 3, 10, 0, 0, DateTimeKind.Utc);
                var events = new RawEvent[]
                {
                    new TamperingAlertEvent(TamperingType.Covered, time),
                    new SmokeAlarmEvent(new Rect(0.1, 0.1, 0.2, 0.2), DetectorState.Detected) { EventTime = time },
                    new SmokeVisualisatorEvent(new Rect(0.1, 0.1, 0.2, 0.2), DetectorState.Suspected) { EventTime = time },
                    new AutoZoomEvent(new Rect(0.4, 0.4, 0.1, 0.2), time),
                    new MaskDetectionAlertEvent(new Rect(0.5, 0.2, 0.05, 0.08), time),
                    new MaskDetectionVisualizationEvent(new List<Rect>(), new List<Rect> { new Rect(0.5, 0.2, 0.05, 0.08) }) { EventTime = time },
                    new PeopleCountingZoneAlertEvent("Checkout") { EventTime = time },
                };
                foreach (RawEvent rawEvent in events)
                {
                    channel.ExecCommand(new GenerateEventCommand(CoreEvent.CreateChannelEvent(hall.Id, rawEvent,
                        InitiatorFactory.GetInitiator(SystemInitiatorTypes.Core), EventCategories.Alert)), false);
                }

                IArchiveEventsReader archive = server.Host.ServiceLocator.Resolve<IArchiveEventsReaderFactory>().CreateArchiveEventsReader();
                Func<Type, IArchiveEvent[]> saved = type => archive.FindSpecialEvents(new SpecialEventsSearchParams(SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { hall.Id }),
                    type.GUID, SelectedItems<EventCategories>.CreateAll(), time.AddMinutes(-1), time.AddMinutes(1), false, 0, 100)).Events;
                Assert.Equal(TamperingType.Covered, ((TamperingAlertEvent)saved(typeof(TamperingAlertEvent)).Single().RawEvent).TamperingType);
                Assert.Equal(DetectorState.Detected, ((SmokeAlarmEvent)saved(typeof(SmokeAlarmEvent)).Single().RawEvent).State);
                Assert.Equal(0.4, ((AutoZoomEvent)saved(typeof(AutoZoomEvent)).Single().RawEvent).ObjectRect.X);
                Assert.Single(saved(typeof(MaskDetectionAlertEvent)));
                Assert.Equal("Checkout", ((PeopleCountingZoneAlertEvent)saved(typeof(PeopleCountingZoneAlertEvent)).Single().RawEvent).ZoneName);
                Assert.Empty(saved(typeof(SmokeVisualisatorEvent)));
                Assert.Empty(saved(typeof(MaskDetectionVisualizationEvent)));
            }
        }
    }
}
