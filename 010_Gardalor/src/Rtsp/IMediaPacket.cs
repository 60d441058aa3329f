/// <summary>
/// How one track goes to one client: the interleaved channel of its RTP packets, their payload type
/// and source id, and the sequence number and time stamp the stream starts with.
/// </summary>
internal interface IMediaPacket
{
    IFrameSegment Track { get; }

    byte Channel { get; }

    byte PayloadType { get; }

    uint Ssrc { get; }

    ushort InitialSequenceNumber { get; }

    uint InitialTimestamp { get; }
}
