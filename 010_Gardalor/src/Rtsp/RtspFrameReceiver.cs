using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;

/// <summary>
/// The RTSP server's sources (IArchiveRecordStore): a connection that plays gets a source that can
/// serve it (a live one is shared, an archive one is its own) or a new one, and reads the source's
/// packets through a reader. A source that closed takes no more connections.
/// </summary>
internal class RtspFrameReceiver : IArchiveRecordStore
{
    private readonly int _timeoutMs;
    private readonly IChannelAccessService _channelAccessService;
    private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;
    private readonly FrameDecodingService _frameDecodingService;
    private readonly List<RtspSource> _sources = new List<RtspSource>();

    public RtspFrameReceiver(int timeoutMs, IChannelAccessService channelAccessService, ArchiveFramesReceiverFactory archiveFramesReceiverFactory,
        FrameDecodingService frameDecodingService)
    {
        _timeoutMs = timeoutMs;
        _channelAccessService = channelAccessService;
        _archiveFramesReceiverFactory = archiveFramesReceiverFactory;
        _frameDecodingService = frameDecodingService;
    }

    public ArchiveRecordSet OpenRecordSet(IBytesMemoryManager memoryManager, RtspConnectionParameters connectionParameters, Guid channelId,
        uint? recordSize, ushort? recordChannel)
    {
        ArchiveRecordSet recordSet = OpenRtspSource(memoryManager, connectionParameters, channelId).CurrentState;
        if (recordSize.HasValue)
        {
            recordSet.RecordSize = recordSize;
        }
        if (recordChannel.HasValue)
        {
            recordSet.RecordChannel = recordChannel;
        }
        return recordSet;
    }

    public RtspSource OpenRtspSource(IBytesMemoryManager memoryManager, RtspConnectionParameters connectionParameters, Guid channelId)
    {
        var connectionId = Guid.NewGuid();
        lock (_sources)
        {
            RtspSource source = _sources.FirstOrDefault(candidate => candidate.CanServeRequest(connectionParameters, connectionId));
            if (source != null)
            {
                return source;
            }
            source = new RtspSource(connectionParameters, _channelAccessService, memoryManager, _archiveFramesReceiverFactory, _frameDecodingService,
                0, connectionId, null, null);
            source.CurrentState.Source = source;
            source.Closed += OnSourceClosed;
            _sources.Add(source);
            return source;
        }
    }

    public IArchiveRecordReader ReadRecords(ArchiveRecordSet recordSet, ReadOnlyCollection<IMediaPacket> packets, IBytesMemoryManager memoryManager)
    {
        return new RtspRecordReader(recordSet.Source.CreateReceiver(packets, memoryManager), _timeoutMs);
    }

    public void Dispose()
    {
        List<RtspSource> sources;
        lock (_sources)
        {
            sources = _sources.ToList();
            _sources.Clear();
        }
        foreach (RtspSource source in sources)
        {
            source.Dispose();
        }
    }

    /// <summary>The closed source takes no new connection; those playing it read what it still holds.</summary>
    private void OnSourceClosed(RtspSource source)
    {
        lock (_sources)
        {
            _sources.Remove(source);
        }
    }
}
