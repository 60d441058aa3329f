using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Gardalor;
using Gardalor.Archiving;

internal interface IVideoFragmentSource {
    IEnumerable<VideoFragment> GetVideoFragments(Guid channelId, DateTime startTime, DateTime endTime);
}

/// <summary>
/// Reads archive records; it is disposable and must be disposed after reading.
/// </summary>
internal interface IArchiveRecordReader : IDisposable {
    uint GetRecordSize(ArchiveRecord record);
    ushort GetRecordChannel(ArchiveRecord record);
    /// <summary>
    /// Returns referenced byte buffers, at most count of them.
    /// </summary>
    ReferencedEnumerable<IReferencedBytes> ReadReferencedBytes(int count);
}

/// <summary>
/// Opens record sets and RTSP sources on a shared memory manager; disposable.
/// </summary>
internal interface IArchiveRecordStore : IDisposable {
    /// <summary>
    /// Null recordSize or recordChannel leaves that value unset.
    /// </summary>
    ArchiveRecordSet OpenRecordSet(IBytesMemoryManager memoryManager, RtspConnectionParameters connectionParameters, Guid channelId, uint? recordSize, ushort? recordChannel);
    RtspSource OpenRtspSource(IBytesMemoryManager memoryManager, RtspConnectionParameters connectionParameters, Guid channelId);
    IArchiveRecordReader ReadRecords(ArchiveRecordSet recordSet, ReadOnlyCollection<IMediaPacket> packets, IBytesMemoryManager memoryManager);
}
