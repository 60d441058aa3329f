using Gardalor;

/// <summary>One RTP packet ready for the client, framed for its interleaved channel.</summary>
internal class ArchiveRecord
{
    public ArchiveRecord(ushort channel, IReferencedBytes bytes)
    {
        Channel = channel;
        Bytes = bytes;
    }

    public ushort Channel { get; }

    public IReferencedBytes Bytes { get; }
}
