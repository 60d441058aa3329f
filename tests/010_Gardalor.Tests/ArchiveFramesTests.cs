using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Xunit;

namespace Gardalor010.Tests
{
    /// <summary>A channel's archive played from the server by the client's archive frames receivers (ArchiveFramesRequest).</summary>
    public class ArchiveFramesTests
    {
        private static readonly DateTime Noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

        private static ArchiveFramesReceiverParams FromNoon(bool oneVideoFrameOnly = false)
        {
            var start = new FrameLink(ServerOf010.ChannelId, Noon, null);
            return new ArchiveFramesReceiverParams(Guid.Empty, ServerOf010.ChannelId, start, null, Guid.NewGuid(), true, 1, false, false, false,
                oneVideoFrameOnly, SearchTypes.GeForward, false);
        }

        /// <summary>The server with the channel's frames 1, 2 and 3 recorded a second apart from noon.</summary>
        private static ServerOf010 WithRecordedFrames()
        {
            var server = new ServerOf010(prepareDataFolder: ArchiveDrives.AddDriveToServerSettings);
            for (int i = 0; i < 3; i++)
            {
                Assert.True(server.Get<ServerArchive>().Record(ServerOf010.ChannelId, "Gate", new RawFrameWrapper(FrameTypes.Video, Noon.AddSeconds(i), new[] { (byte)(i + 1) })));
            }
            return server;
        }

        [Fact]
        public void TheClientsReceiverPlaysTheChannelsRecordedFramesFromItsServer()
        {
            using (ServerOf010 server = WithRecordedFrames())
            {
                // The client's factory over the config the server runs with: the channel is bound to this server.
                var factory = new ArchiveFramesReceiverFactoryImpl(server.Get<IChannelsConfigReader>());
                User admin = server.Get<ICommonConfigReader>().GetCommonConfig().Users.Single(user => user.Name == "admin");
                var received = new List<string>();
                var distributor = new FramesDistributor();
                distributor.FramesReceived += frames => received.Add(frames.frame == null
                    ? "end " + frames.IsEndOfArchive
                    : frames.frame.FrameWithDepends.Single().TimeStamp.ToString("HH:mm:ss") + " " + frames.frame.FrameWithDepends.Single().Data[0]);

                ArchiveFramesReceiverBase receiver = factory.GetFramesReceiver(FromNoon(), distributor, 0, admin);
                receiver.Start();

                Assert.True(receiver.Join(15000));
                Assert.Equal(new[] { "12:00:00 1", "12:00:01 2", "12:00:02 3", "end True" }, received);
            }
        }

        [Fact]
        public void AskedForOneVideoFrameTheServerEndsAfterTheFirst()
        {
            using (ServerOf010 server = WithRecordedFrames())
            {
                List<object> answers = server.Send(new ArchiveFramesRequest(null, FromNoon(oneVideoFrameOnly: true), 0, ServerOf010.Admin));

                Assert.Equal(new byte[] { 1 }, answers.OfType<RawFrameWrapper>().Select(frame => frame.Data[0]).ToArray());
                Assert.IsType<EndOfArchiveFrame>(answers.Last());
            }
        }

        [Fact]
        public void AUserWhoseGroupMayNotSeeTheChannelsArchiveIsRefused()
        {
            var guards = new UserGroup { Id = Guid.NewGuid() };
            using (var server = new ServerOf010(config =>
            {
                config.Users.Add(new User { Name = "guard", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = guards });
                config.ChannelsBindings[ServerOf010.ChannelId] = new ChannelBindings { ArchiveForbiddenGroups = { guards.Id } };
            }))
            {
                Exception refusal = Assert.ThrowsAny<Exception>(() => server.Send(new ArchiveFramesRequest(null, FromNoon(), 0, AuthInfo.CreateFromStrings("guard", "pw"))));

                Assert.Equal(Localization.Strings.Common.MsgNotAuthorizated, refusal.Message);
            }
        }
    }
}
