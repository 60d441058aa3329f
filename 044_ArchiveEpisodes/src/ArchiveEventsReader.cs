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

    public ArchiveEventsReader(ArchiveInfoService archiveInfoService, FrameDecodingService frameDecodingService,
        ArchiveFramesReceiverFactory archiveFramesReceiverFactory, IChannelsConfigReader channelsConfigReader,
        IMultiServerConfigReader multiServerConfigReader, IGeneralConfigParamsReader generalConfigParams,
        CloudUserConnectionInfoProvider cloudUserConnectionInfoProvider)
    {
        _archiveInfoService = archiveInfoService;
        _channelsConfigReader = channelsConfigReader;
        _cloudUserConnectionInfoProvider = cloudUserConnectionInfoProvider;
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
}
