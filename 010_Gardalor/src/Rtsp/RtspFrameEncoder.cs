using System.Collections.Generic;
using System.Linq;
using Gardalor;

/// <summary>
/// The packets a playing client gets: ReadFrameLength and ReadFrameFlags give the RTP time stamp and
/// sequence number a track starts with (for the PLAY answer's RTP-Info), GetFrameSegments the packets
/// read meanwhile.
/// </summary>
internal class RtspFrameEncoder : IFrameEncoder
{
    private const int MaxPacketsPerRead = 256;
    private readonly IArchiveRecordReader _reader;
    private readonly List<IMediaPacket> _packets;

    public RtspFrameEncoder(IArchiveRecordReader reader, IEnumerable<IMediaPacket> packets)
    {
        _reader = reader;
        _packets = packets.ToList();
    }

    public uint ReadFrameLength(IFrameSegment sharedMemory)
    {
        return _packets.First(packet => packet.Track == sharedMemory).InitialTimestamp;
    }

    public ushort ReadFrameFlags(IFrameSegment sharedMemory)
    {
        return _packets.First(packet => packet.Track == sharedMemory).InitialSequenceNumber;
    }

    public ReferencedEnumerable<IReferencedBytes> GetFrameSegments(int index)
    {
        return _reader.ReadReferencedBytes(MaxPacketsPerRead);
    }

    public void Dispose()
    {
        _reader.Dispose();
    }
}
