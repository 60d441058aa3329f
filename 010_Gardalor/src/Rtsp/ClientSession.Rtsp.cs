/// <summary>A client's session on the RTSP server: one track it set up and the interleaved channels its packets go on.</summary>
internal partial class ClientSession
{
    public ClientSession(IFrameSegment track, byte interleavedFrom, byte interleavedTo)
    {
        Track = track;
        InterleavedFrom = interleavedFrom;
        InterleavedTo = interleavedTo;
    }

    public IFrameSegment Track { get; }

    public byte InterleavedFrom { get; }

    public byte InterleavedTo { get; }
}
