using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Exceptions;

/// <summary>
/// Receives a source's frames for one client: each frame becomes the RTP packets of the client's
/// tracks, kept until read. The first frame a client gets is one a decoder can start with. Time
/// stamps count from the first frame, divided by the source's speed; when the client falls more than
/// MaxPendingPackets behind, the oldest packets are dropped.
/// </summary>
internal class ArchiveFrameReceiver : FrameReceiver
{
    public const int DefaultMaxPayload = 1400;
    private const int MaxPendingPackets = 20000;
    private readonly ReadOnlyCollection<IMediaPacket> _rtpHeaderExtensions;
    private readonly IBytesMemoryManager _bytesMemoryManager;
    private readonly RtspSourceCore _source;
    private readonly Queue<ArchiveRecord> _pending = new Queue<ArchiveRecord>();
    private DateTime? _firstFrameTime;
    private bool _ended;
    private bool _disposed;

    public ArchiveFrameReceiver(ReadOnlyCollection<IMediaPacket> rtpHeaderExtensions, IBytesMemoryManager bytesMemoryManager, RtspSourceCore source)
    {
        _rtpHeaderExtensions = rtpHeaderExtensions;
        _bytesMemoryManager = bytesMemoryManager;
        _source = source;
        source.Attach(this);
    }

    public void Push(byte[] frame, DateTime timeStamp)
    {
        lock (_pending)
        {
            if (_disposed)
            {
                return;
            }
            List<RtpMediaPacket> tracks = _rtpHeaderExtensions.OfType<RtpMediaPacket>().ToList();
            if (_firstFrameTime == null)
            {
                if (tracks.Count == 0 || !tracks[0].IsKeyFrame(frame))
                {
                    return;
                }
                _firstFrameTime = timeStamp;
            }
            double elapsedSeconds = Math.Abs((timeStamp - _firstFrameTime.Value).TotalSeconds) / _source.CurrentState.Speed;
            uint elapsedTicks = unchecked((uint)(long)(elapsedSeconds * RtspTrack.ClockRate));
            int maxPayload = (int?)_source.CurrentState.RecordSize ?? DefaultMaxPayload;
            foreach (RtpMediaPacket track in tracks)
            {
                foreach (ArchiveRecord record in track.Packetize(frame, elapsedTicks, maxPayload, _bytesMemoryManager))
                {
                    _pending.Enqueue(record);
                }
            }
            while (_pending.Count > MaxPendingPackets)
            {
                _pending.Dequeue().Bytes.Dispose();
            }
            Monitor.PulseAll(_pending);
        }
    }

    /// <summary>The source has no more frames: once the packets held are read, Read throws.</summary>
    public void MarkEnded()
    {
        lock (_pending)
        {
            _ended = true;
            Monitor.PulseAll(_pending);
        }
    }

    public void ClearPending()
    {
        lock (_pending)
        {
            while (_pending.Count > 0)
            {
                _pending.Dequeue().Bytes.Dispose();
            }
        }
    }

    public override List<ArchiveRecord> Read(int count, int timeoutMs)
    {
        lock (_pending)
        {
            if (_pending.Count == 0 && !_ended && !_disposed)
            {
                Monitor.Wait(_pending, timeoutMs);
            }
            if (_pending.Count == 0 && (_ended || _disposed))
            {
                throw new RtspDisposedException("The stream ended");
            }
            var records = new List<ArchiveRecord>();
            while (_pending.Count > 0 && records.Count < count)
            {
                records.Add(_pending.Dequeue());
            }
            return records;
        }
    }

    public override void Dispose()
    {
        lock (_pending)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            Monitor.PulseAll(_pending);
        }
        ClearPending();
        _source.Detach(this);
        base.Dispose();
    }
}
