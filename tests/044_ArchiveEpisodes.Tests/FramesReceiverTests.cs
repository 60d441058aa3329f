using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Xunit;

public class FramesReceiverTests
{
    [Fact]
    public void AnEpisodeIsPlayedFromTheServerUntilTheArchiveEnds()
    {
        var channel = Guid.NewGuid();
        var start = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);
        EpisodeFramesRequest asked = null;
        using (var server = LoopbackHttpServer.ForRequests(r =>
        {
            asked = (EpisodeFramesRequest)r;
            return new object[]
            {
                new RawFrameWrapper(FrameTypes.Video, start, new byte[] { 1 }),
                new RawFrameWrapper(FrameTypes.Sound, start, new byte[] { 2 }),
                new RawFrameWrapper(FrameTypes.Video, start.AddSeconds(1), new byte[] { 3 }),
                new EndOfArchiveFrame()
            };
        }))
        {
            var user = new User { Name = "operator", PassHash = "hash" };
            var factory = new EpisodeReceiverFactory(42, null, null);
            var distributor = new FramesDistributor();
            var received = new List<string>();
            distributor.FramesReceived += frames => received.Add(frames.frame == null
                ? "end " + frames.IsEndOfArchive
                : frames.FrameType + " " + string.Join(",", frames.frame.FrameWithDepends.Select(f => f.Data[0])));
            var receiverParams = new ArchiveFramesReceiverParams(Guid.NewGuid(), channel, new FrameLink(channel, start, null), null,
                Guid.NewGuid(), true, 1, false, false, false, false, SearchTypes.Nearest, false);

            var receiver = factory.GetFramesReceiver(receiverParams, distributor, 100, user, new ServerUrls(server.Url));
            receiver.Start();

            Assert.True(receiver.Join(10000));
            Assert.Equal(new[] { "Video 1", "Sound 2", "Video 3", "end True" }, received);
            Assert.Equal(42, asked.EpisodeId);
            Assert.Equal("operator", asked.AuthInfo.UserName);
        }
    }
}
