using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Gate.VideoBridge;
using Gate.VideoBridge.Common;
using Gate.VideoBridge.Gui;
using Xunit;

namespace GateVideoBridge.Tests
{
    public class ArchiveWindowTests
    {
        /// <summary>
        /// Main hands WindowPresenterService the frames receiver factory that CreateConfigReaders makes (Main and the
        /// service can't run under Mono, their windows are WPF's). Over it, the archive window's settings, as the service
        /// makes them for a new window, play the channel's archive from the channel's server as the bridge's user, once
        /// the program has read its configuration.
        /// </summary>
        [Fact]
        public void TheArchiveWindowPlaysTheChannelsArchiveThroughTheFactoryMainHandsIn()
        {
            var channelId = Guid.NewGuid();
            var noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
            var asked = new List<ArchiveFramesRequest>();
            var config = new CommonConfig();
            using (var server = LoopbackHttpServer.ForRequests(request =>
            {
                if (request is CommonConfigRequest)
                {
                    return new object[] { config };
                }
                asked.Add((ArchiveFramesRequest)request);
                return new object[] { new RawFrameWrapper(FrameTypes.Video, noon, new byte[] { 1 }), new RawFrameWrapper(FrameTypes.Video, noon.AddSeconds(1), new byte[] { 2 }), new EndOfArchiveFrame() };
            }))
            {
                var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Port };
                config.Servers.Add(secServer);
                config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = channelId, Name = "Gate" });
                config.ChannelsBindings[channelId] = new ChannelBindings { ServerId = secServer.Id };
                GateVideoBridgeSettings.FilePath = Path.Combine(Path.GetTempPath(), "bridge-" + Guid.NewGuid().ToString("N") + ".json");
                GateVideoBridgeSettings.Reload();
                GateVideoBridgeSettings.Instance.ServerPort = server.Port;
                GateVideoBridgeSettings.Instance.UserName = "operator";
                GateVideoBridgeSettings.Instance.UserPassword = "pw";

                ArchiveFramesReceiverFactory factory = WindowPresenterApp.CreateConfigReaders();
                WindowPresenterApp.LoadConfig();
                var settings = new ArchiveViewerSettings(new ViewerConnectionSettings(factory, Kostyl.ChannelsConfigReader, Kostyl.MultiServerConfigReader, null, null),
                    new ArchiveIntervalsProvider());
                var received = new List<DateTime>();
                var distributor = new FramesDistributor();
                distributor.FramesReceived += frames => received.AddRange(frames.frame?.FrameWithDepends.Select(frame => frame.TimeStamp) ?? new DateTime[0]);
                var start = new FrameLink(channelId, noon, null);
                // As the window's viewer asks: from the time, up to its first video frame.
                ArchiveFramesReceiverBase receiver = settings.FramesReceiverProvider.GetFramesReceiver(new ArchiveFramesReceiverParams(Guid.Empty, channelId, start,
                    null, Guid.NewGuid(), true, 1, false, false, false, false, SearchTypes.GeForward, false), distributor, 1);
                receiver.Start();

                Assert.True(receiver.Join(15000));
                Assert.Equal(new[] { noon }, received);
                Assert.Equal(channelId, asked.Single().ReceiverParams.ChannelId);
                Assert.Equal("operator", asked.Single().AuthInfo.UserName);
            }
        }
    }
}
