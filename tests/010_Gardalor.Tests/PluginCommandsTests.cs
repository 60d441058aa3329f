using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
using PeopleCounting3D.Common.Commands;
using PerseeSensor;
using Xunit;

namespace Gardalor010.Tests
{
    public class PluginCommandsTests
    {
        /// <summary>The 3D people counter's analyst (007_PeopleCounting3DServerPersee, on 019's PeopleCounting3DAnalyst).</summary>
        private static readonly Guid PeopleCounterAnalystId = new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B");

        private class Channels : IRtChannelsProvider
        {
            public RealTimeCameraChannel Channel;

            public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
            {
                return channelId == Channel.ChannelId ? Channel : null;
            }

            public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
            {
                return new[] { Channel };
            }
        }

        [Fact]
        public void APluginsCommandGoesFromTheClientToolSetToItsChannelsAnalystOnTheServerAndBringsBackTheAnswer()
        {
            using (new SensorStandIn(IPAddress.Parse("127.0.0.3"), 12345, "", 2800))
            using (var server = new ServerOf010(config =>
                   {
                       var channel = config.ChannelsConfig.GetChannel(ServerOf010.ChannelId);
                       channel.IpAndPort = "127.0.0.3";
                       channel.AttachedAnalysts.Add(PeopleCounterAnalystId);
                   }, prepareDataFolder: folder =>
                   {
                       foreach (string file in new[] { "007_PeopleCounting3DServerPersee.dll", "071_Common.dll", "019_Server.dll", "GUISDK.dll" })
                       {
                           File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, "Plugins", file));
                       }
                   }))
            {
                var events = new BlockingCollection<RawEvent>();
                ((RtChannelsHandler)server.Get<IRtChannelsProvider>()).EventReceiver.EventReceived += (channelId, rawEvent, save) => events.Add(rawEvent);
                var clientChannel = new RealTimeCameraChannel(ServerOf010.ChannelId, null) { ServerUrls = new ServerUrls(server.Url) };
                clientChannel.CommandProcessor = new ServerCommandProcessor(clientChannel);
                var toolSet = new PluginClientToolSet(null, null, null, new Channels { Channel = clientChannel }, null);
                AuthInfo.SetCurrent(ServerOf010.Admin);
                try
                {
                    Dictionary<Guid, object> answers = toolSet.SendChannelsCommand(PeopleCounterAnalystId, new List<Guid> { ServerOf010.ChannelId }, new SendDebugStatusCommand());

                    // The analyst answers the command with nothing and reports its debug status as an event.
                    Assert.Null(Assert.Contains(ServerOf010.ChannelId, answers));
                    RawEvent debugStatus;
                    while (events.TryTake(out debugStatus, 15000) && debugStatus.GetType().Name != "DebugStatus")
                    {
                    }
                    Assert.Equal("DebugStatus", debugStatus?.GetType().Name);
                }
                finally
                {
                    AuthInfo.SetCurrent(null);
                }
            }
        }
    }
}
