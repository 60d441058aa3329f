using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Reads the event archive of every server the client works with: a search goes to each server (its
/// proxy URLs for a cloud user) and the answers are merged in time order, at most the asked count.
/// A server that fails is logged and left out.
/// </summary>
internal class ArchiveEventsReader : IArchiveEventsReader
{
    private readonly ArchiveInfoService _archiveInfoService;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly CloudUserConnectionInfoProvider _cloudUserConnectionInfoProvider;
    private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;

    public ArchiveEventsReader(ArchiveInfoService archiveInfoService, FrameDecodingService frameDecodingService,
        ArchiveFramesReceiverFactory archiveFramesReceiverFactory, IChannelsConfigReader channelsConfigReader,
        IMultiServerConfigReader multiServerConfigReader, IGeneralConfigParamsReader generalConfigParams,
        CloudUserConnectionInfoProvider cloudUserConnectionInfoProvider)
    {
        _archiveInfoService = archiveInfoService;
        _channelsConfigReader = channelsConfigReader;
        _cloudUserConnectionInfoProvider = cloudUserConnectionInfoProvider;
        _archiveFramesReceiverFactory = archiveFramesReceiverFactory;
    }

    public FindSpecialEventsResult FindSpecialEvents(SpecialEventsSearchParams searchParams)
    {
        var events = new List<IArchiveEvent>();
        foreach (ServerUrls urls in _archiveInfoService.GetServersUrls())
        {
            try
            {
                var result = ArchiveConnection.ExecuteRequest(new SpecialEventsRequest(
                    _cloudUserConnectionInfoProvider.GetServerUrls(urls.ServerId, urls), searchParams, AuthInfo.GetCurrent())) as FindSpecialEventsResult;
                if (result?.Events != null)
                {
                    events.AddRange(result.Events);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(ex, "Archive events of " + urls + " were not received");
            }
        }
        IEnumerable<IArchiveEvent> ordered = searchParams.IsReversed
            ? events.OrderBy(e => e.RawEvent.EventTime)
            : events.OrderByDescending(e => e.RawEvent.EventTime);
        if (searchParams.MaxEventsCount > 0)
        {
            ordered = ordered.Take(searchParams.MaxEventsCount);
        }
        return new FindSpecialEventsResult(ordered.ToArray());
    }

    public Task<FindSpecialEventsResult> RequestEventsAsync(SpecialEventsSearchParams searchParams)
    {
        return Task.Run(() => FindSpecialEvents(searchParams));
    }

    public List<RawChannelInfo> GetChannels(SelectedItemsStrict<Guid> channelIds = null)
    {
        return _channelsConfigReader.GetAllConfigs()
            .Where(config => channelIds == null || channelIds.IsSelected(config.ChDef.Id))
            .Select(config => new RawChannelInfo(config.ChDef.Id, config.ChDef.Name))
            .ToList();
    }

    /// <summary>
    /// Plays the channel's archive from the time (nearest frame, one video frame only) and decodes the
    /// first video frame that comes as a picture; the archive's end, a failed download, a frame that is
    /// no picture or 30 s without an answer give no frame.
    /// </summary>
    public async Task<ArchiveFoundVideoFrame> FindNearestVideoFrameAsync(Guid channelId, DateTime time, ArchiveFrameSearchDirection direction)
    {
        var found = new TaskCompletionSource<ArchiveFoundVideoFrame>();
        var distributor = new FramesDistributor();
        distributor.FramesReceived += frames =>
        {
            if (frames.frame == null)
            {
                found.TrySetResult(ArchiveFoundVideoFrame.NotFound);
            }
            else if (frames.FrameType == FrameTypes.Video)
            {
                found.TrySetResult(Decode(frames.frame.FrameWithDepends.Last()));
            }
        };
        distributor.DownloadFailed += frames => found.TrySetResult(ArchiveFoundVideoFrame.NotFound);
        var receiverParams = new ArchiveFramesReceiverParams(Guid.NewGuid(), channelId, new FrameLink(channelId, time, null), null, Guid.NewGuid(),
            direction == ArchiveFrameSearchDirection.Forward, 1, false, false, false, true, SearchTypes.Nearest, false);
        ArchiveFramesReceiverBase receiver = _archiveFramesReceiverFactory.GetFramesReceiver(receiverParams, distributor, 1);
        receiver.Start();
        try
        {
            return await Task.WhenAny(found.Task, Task.Delay(30000)) == found.Task ? found.Task.Result : ArchiveFoundVideoFrame.NotFound;
        }
        finally
        {
            receiver.Stop();
        }
    }

    private static ArchiveFoundVideoFrame Decode(RawFrameWrapper frame)
    {
        try
        {
            using (var stream = new System.IO.MemoryStream(frame.Data))
            using (var picture = new System.Drawing.Bitmap(stream))
            using (var bgr = picture.Clone(new System.Drawing.Rectangle(0, 0, picture.Width, picture.Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                var bits = bgr.LockBits(new System.Drawing.Rectangle(0, 0, bgr.Width, bgr.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bgr.PixelFormat);
                var bytes = new byte[bits.Stride * bgr.Height];
                System.Runtime.InteropServices.Marshal.Copy(bits.Scan0, bytes, 0, bytes.Length);
                bgr.UnlockBits(bits);
                return new ArchiveFoundVideoFrame(frame.TimeStamp, bgr.Width, bgr.Height, bytes, bits.Stride);
            }
        }
        catch (ArgumentException ex)
        {
            ErrorLogger.LogException(ex, "The archive frame of " + frame.TimeStamp + " is no picture");
            return ArchiveFoundVideoFrame.NotFound;
        }
    }
}
