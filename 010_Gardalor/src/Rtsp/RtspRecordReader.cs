using System.Linq;
using Gardalor;

/// <summary>Reads one client's packets from its receiver; disposing it detaches the receiver.</summary>
internal class RtspRecordReader : IArchiveRecordReader
{
    private readonly FrameReceiver _receiver;
    private readonly int _timeoutMs;

    public RtspRecordReader(FrameReceiver receiver, int timeoutMs)
    {
        _receiver = receiver;
        _timeoutMs = timeoutMs;
    }

    public uint GetRecordSize(ArchiveRecord record)
    {
        return (uint)record.Bytes.Length;
    }

    public ushort GetRecordChannel(ArchiveRecord record)
    {
        return record.Channel;
    }

    /// <summary>Up to count packets, waiting up to the store's time-out for the first.</summary>
    public ReferencedEnumerable<IReferencedBytes> ReadReferencedBytes(int count)
    {
        return new ReferencedEnumerable<IReferencedBytes>(_receiver.Read(count, _timeoutMs).Select(record => record.Bytes));
    }

    public void Dispose()
    {
        _receiver.Dispose();
    }
}
