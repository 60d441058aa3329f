using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;

/// <summary>
/// One connection's sources and streams. A source is the URL's parameters (RtspConnectionParameters):
/// its user is authorized for the channel, its track is the channel's stream in its format, and an
/// archive source without a start time starts at the channel's first recorded fragment. The same URL
/// gives the same source. A stream is the source's packets for the tracks the client set up.
/// </summary>
internal class RtspPacketBuilder : IPacketBuilder
{
    public const string VideoTrackId = "track1";
    private readonly IArchiveRecordStore _store;
    private readonly IVideoFragmentSource _fragmentSource;
    private readonly IChannelAccessService _channelAccessService;
    private readonly RtspAuthorizer _authorizer;
    private readonly Dictionary<string, RtspStreamDescription> _sources = new Dictionary<string, RtspStreamDescription>();

    public RtspPacketBuilder(IArchiveRecordStore store, IVideoFragmentSource fragmentSource, IChannelAccessService channelAccessService, RtspAuthorizer authorizer)
    {
        _store = store;
        _fragmentSource = fragmentSource;
        _channelAccessService = channelAccessService;
        _authorizer = authorizer;
    }

    /// <summary>The credentials of the request being handled (its Authorization header), or null.</summary>
    public AuthInfo AuthInfo { get; set; }

    public IFrame CreatePacket(string storageId, IBytesMemoryManager memManager)
    {
        RtspStreamDescription source;
        if (_sources.TryGetValue(storageId, out source))
        {
            return source;
        }
        int query = storageId.IndexOf('?');
        if (query < 0)
        {
            return null;
        }
        RtspConnectionParameters parameters = RtspConnectionParameters.Parse(storageId.Substring(query + 1), AuthInfo);
        _authorizer.Authorize(parameters, AuthInfo);
        IChannelDescription channel;
        if (!_channelAccessService.TryGetChannelDescription(parameters, out channel))
        {
            return null;
        }
        VideoStreamFormats format = _channelAccessService.GetChannelVideoStreamFormat(channel, parameters.StreamType);
        if (!RtspTrack.IsSupported(format, _channelAccessService.IsMjpegAllowed))
        {
            return null;
        }
        if (parameters.IsArchiveMode && parameters.StartTime == null)
        {
            VideoFragment first = _fragmentSource.GetVideoFragments(channel.Id, DateTime.MinValue, DateTime.UtcNow).FirstOrDefault();
            if (first == null)
            {
                return null;
            }
            parameters.StartTime = first.begLink.timestmp;
        }
        source = new RtspStreamDescription(parameters, channel, new IFrameSegment[] { new RtspTrack(VideoTrackId, format) });
        _sources[storageId] = source;
        return source;
    }

    public IFrameEncoder BuildFrame(IFrame source, ReadOnlyCollection<ClientSession> requests, IBytesMemoryManager memManager)
    {
        var description = (RtspStreamDescription)source;
        List<IMediaPacket> packets = requests.Select(request => (IMediaPacket)new RtpMediaPacket((RtspTrack)request.Track, request.InterleavedFrom)).ToList();
        ArchiveRecordSet recordSet = _store.OpenRecordSet(memManager, description.Parameters, description.Channel.Id, null, null);
        return new RtspFrameEncoder(_store.ReadRecords(recordSet, packets.AsReadOnly(), memManager), packets);
    }

    public void Dispose()
    {
        _sources.Clear();
    }
}
