using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.NewArchive;
using Xunit;

public class ArchiveIntervalsTests
{
    private static readonly Guid Channel = Guid.NewGuid();

    private class CountingProvider : IArchiveIntervalsProvider
    {
        public readonly List<Tuple<DateTime, DateTime>> Requests = new List<Tuple<DateTime, DateTime>>();

        public Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channels, DateTime fromTimeUtc, DateTime toTimeUtc)
        {
            Requests.Add(Tuple.Create(fromTimeUtc, toTimeUtc));
            return Task.FromResult(new List<ArchiveDateTimeInterval> { new ArchiveDateTimeInterval(fromTimeUtc, toTimeUtc, Channel) });
        }
    }

    private class Servers : FrameDecoderKey
    {
        public bool Supported = true;

        public Task<List<ServerInfoEx>> GetServerInfosOutputAsync()
        {
            return Task.FromResult(new List<ServerInfoEx> { new ServerInfoEx { IsArchiveIntervalsSupported = Supported } });
        }
    }

    private class OneArchive : ArchiveIntervalsSource
    {
        public ServerUrls Urls;

        public List<ArchiveInfo> GetArchives(Guid channelId, AuthInfo authInfo)
        {
            return new List<ArchiveInfo> { new ArchiveInfo(Urls, ArchiveTypes.Main, authInfo) };
        }

        public bool IsOldArchiveServer(ServerUrls serverUrls, AuthInfo authInfo)
        {
            return false;
        }
    }

    [Fact]
    public void IntervalsAreLoadedOnceAndOnlyTheMissingEndIsLoadedLater()
    {
        var provider = new CountingProvider();
        var service = new ArchiveIntervalsService2(new RemoteArchiveIntervalsReceiver(provider), new Servers());
        var day = new DateTime(2024, 3, 1);

        service.GetArchiveIntervalsAsync(new List<Guid> { Channel }, day, day.AddDays(2)).Wait();
        service.GetArchiveIntervalsAsync(new List<Guid> { Channel }, day, day.AddDays(1)).Wait();
        var result = service.GetArchiveIntervalsAsync(new List<Guid> { Channel }, day, day.AddDays(4)).Result;

        Assert.Equal(2, provider.Requests.Count);
        Assert.Equal(Tuple.Create(day.AddDays(2), day.AddDays(4)), provider.Requests[1]);
        Assert.Equal(day.AddDays(4).ToLocalTime(), result.Max(i => i.EndArchiveDateTime));
    }

    [Fact]
    public void NothingIsRequestedWhenNoServerSupportsIntervals()
    {
        var provider = new CountingProvider();
        var service = new ArchiveIntervalsService2(new RemoteArchiveIntervalsReceiver(provider), new Servers { Supported = false });

        var result = service.GetArchiveIntervalsAsync(new List<Guid> { Channel }, DateTime.Today, DateTime.Today.AddDays(1)).Result;

        Assert.Empty(result);
        Assert.Empty(provider.Requests);
    }

    [Fact]
    public void MergedIntervalsAreCutToWholeDaysAndOverlappingOnesJoin()
    {
        var first = new ArchiveDateTimeInterval(new DateTime(2024, 3, 1, 22, 0, 0), new DateTime(2024, 3, 2, 1, 0, 0), Channel);
        var overlapping = new ArchiveDateTimeInterval(new DateTime(2024, 3, 1, 23, 0, 0), new DateTime(2024, 3, 3, 5, 0, 0), Channel);
        var apart = new ArchiveDateTimeInterval(new DateTime(2024, 3, 10, 8, 0, 0), new DateTime(2024, 3, 10, 9, 0, 0), Channel);

        var merged = IntervalMerger.MergeIntervals(new List<ArchiveDateTimeInterval> { first, overlapping }, new List<ArchiveDateTimeInterval> { apart });

        Assert.Equal(2, merged.Count);
        Assert.Equal(new DateTime(2024, 3, 1), merged[0].StartArchiveDateTime);
        Assert.Equal(new DateTime(2024, 3, 3), merged[0].EndArchiveDateTime);
        Assert.Equal(new DateTime(2024, 3, 10), merged[1].StartArchiveDateTime);
    }

    [Fact]
    public void MergedListsWithInterleavingIntervalsJoinInOrder()
    {
        var first = new ArchiveDateTimeInterval(new DateTime(2024, 3, 1), new DateTime(2024, 3, 2), Channel);
        var later = new ArchiveDateTimeInterval(new DateTime(2024, 3, 10), new DateTime(2024, 3, 11), Channel);
        var overlapping = new ArchiveDateTimeInterval(new DateTime(2024, 3, 1, 12, 0, 0), new DateTime(2024, 3, 3), Channel);

        var merged = IntervalMerger.MergeIntervals(new List<ArchiveDateTimeInterval> { first, later }, new List<ArchiveDateTimeInterval> { overlapping });

        Assert.Equal(new[] { new DateTime(2024, 3, 1), new DateTime(2024, 3, 10) }, merged.Select(i => i.StartArchiveDateTime));
        Assert.Equal(new[] { new DateTime(2024, 3, 3), new DateTime(2024, 3, 11) }, merged.Select(i => i.EndArchiveDateTime));
    }

    [Fact]
    public void IntervalsComeFromTheArchiveServerSorted()
    {
        var later = new ArchiveDateTimeInterval(new DateTime(2024, 3, 2), new DateTime(2024, 3, 3), Channel);
        var earlier = new ArchiveDateTimeInterval(new DateTime(2024, 3, 1), new DateTime(2024, 3, 1, 12, 0, 0), Channel);
        var requests = new List<ArchiveDateTimeIntervalsRequest>();
        using (var server = LoopbackHttpServer.ForRequests(request =>
        {
            requests.Add((ArchiveDateTimeIntervalsRequest)request);
            return new object[] { new List<ArchiveDateTimeInterval> { later, earlier } };
        }))
        {
            AuthInfo.SetCurrent(AuthInfo.CreateFromStrings("operator", "secret"));
            var service = new ArchiveIntervalsService(new OneArchive { Urls = new ServerUrls(server.Url) });

            var result = service.GetArchiveIntervalsAsync(new List<Guid> { Channel }, new DateTime(2024, 3, 1), new DateTime(2024, 3, 4)).Result;

            Assert.Equal(new[] { earlier, later }, result);
            Assert.Equal(new[] { Channel }, requests.Single().ChannelIds);
            Assert.Equal("operator", requests.Single().AuthInfo.UserName);
        }
    }
}
