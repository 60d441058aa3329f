using System;
using System.Collections.Generic;
using System.Threading;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer.Rtsp.Exceptions;
using Gardalor.Frames;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// Plays one channel's stream to the receivers attached to it. Live, it hands on each frame the
/// server's live sink gets for the channel. Archive, it reads the recorded frames from the start time
/// on through the server's archive reader (RawFrameReader over a RealTimeFrameSource) and hands each
/// on when it is due at the asked speed. MJPEG frames are re-encoded first (MjpegTranscoder), so the
/// clients get baseline JPEG. Closed fires once, when the archive ended or reading failed,
/// or when no receiver is left (CancelStrategyForUnconnected); Dispose stops it without Closed.
/// </summary>
internal class RtspSourceCore : IDisposable
{
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("RtspServer");
    private readonly List<ArchiveFrameReceiver> _receivers = new List<ArchiveFrameReceiver>();
    private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
    private readonly Guid _channelId;
    private readonly bool _isMjpeg;
    private RawFrameReader _archiveReader;
    private Thread _archiveThread;
    private int _closed;

    public RtspSourceCore(RtspConnectionParameters rtspQueryParams, IChannelAccessService channelAccessService, IBytesMemoryManager bytesMemoryManager,
        ArchiveFramesReceiverFactory archiveFramesReceiverFabric, FrameDecodingService frameDecodingService, int resolutionDecreaseStep,
        uint? serialToStart, ushort? episodeToStart)
    {
        IChannelDescription channel = ChannelLookup.ResolveChannel(rtspQueryParams, channelAccessService);
        if (channel == null)
        {
            throw new RtspException("Channel not found");
        }
        _channelId = channel.Id;
        _isMjpeg = channelAccessService.GetChannelVideoStreamFormat(channel, rtspQueryParams.StreamType) == Gardalor.Config.VideoStreamFormats.MJPEG;
        CurrentState = new ArchiveRecordSet(rtspQueryParams, channel.Id);
        if (!CurrentState.IsArchiveMode)
        {
            LiveFrameSink.Shared.FrameArrived += OnLiveFrame;
            return;
        }
        DateTime startTime = rtspQueryParams.StartTime ?? DateTime.MinValue;
        var source = new RealTimeFrameSource(archiveFramesReceiverFabric, channel.Id, null);
        _archiveReader = new RawFrameReader(source, startTime, DateTime.MaxValue, _cancel.Token);
        _archiveThread = new Thread(PlayArchive) { IsBackground = true, Name = "RTSP archive " + channel.Id };
    }

    public event Action Closed;

    public ArchiveRecordSet CurrentState { get; }

    /// <summary>Plays the archive at the given speed from now on.</summary>
    public void SetFrameRate(int speed)
    {
        CurrentState.Speed = Math.Max(1, speed);
    }

    /// <summary>Drops the packets the receivers hold and have not sent yet.</summary>
    public void StopUnusedArchiveBuffers()
    {
        foreach (ArchiveFrameReceiver receiver in GetReceivers())
        {
            receiver.ClearPending();
        }
    }

    /// <summary>No receiver is left: reading stops and the source closes.</summary>
    public void CancelStrategyForUnconnected()
    {
        Stop();
        Close();
    }

    public void Dispose()
    {
        Interlocked.Exchange(ref _closed, 1);
        Stop();
        foreach (ArchiveFrameReceiver receiver in GetReceivers())
        {
            receiver.MarkEnded();
        }
    }

    internal void Attach(ArchiveFrameReceiver receiver)
    {
        lock (_receivers)
        {
            _receivers.Add(receiver);
        }
        // The archive plays from its first frame once its receiver is there to take it.
        Interlocked.Exchange(ref _archiveThread, null)?.Start();
    }

    internal void Detach(ArchiveFrameReceiver receiver)
    {
        lock (_receivers)
        {
            _receivers.Remove(receiver);
        }
    }

    private List<ArchiveFrameReceiver> GetReceivers()
    {
        lock (_receivers)
        {
            return new List<ArchiveFrameReceiver>(_receivers);
        }
    }

    private void OnLiveFrame(Guid channelId, RawFrameWrapper frame)
    {
        if (channelId == _channelId && frame.IsVideoFrame() && frame.Data != null)
        {
            Distribute(frame.Data, frame.TimeStamp);
        }
    }

    private void Distribute(byte[] data, DateTime timeStamp)
    {
        if (_isMjpeg)
        {
            try
            {
                var frame = new FrameRef(new[] { new RawFrameWrapper(Gardalor.Archiving.FrameTypes.Video, timeStamp, data) }, _channelId);
                data = MjpegTranscoder.TranscodeMjpeg(frame).FrameWrapper.Data;
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "A JPEG frame of channel " + _channelId + " could not be re-encoded");
                return;
            }
        }
        foreach (ArchiveFrameReceiver receiver in GetReceivers())
        {
            receiver.Push(data, timeStamp);
        }
    }

    /// <summary>Hands on each recorded frame when it is due: its distance from the first frame, divided by the speed.</summary>
    private void PlayArchive()
    {
        try
        {
            DateTime? firstFrameTime = null;
            double playedMs = 0;
            int startTick = Environment.TickCount;
            while (_archiveReader.MoveNextAsync().GetAwaiter().GetResult())
            {
                RawFrameWrapper frame = _archiveReader.CurrentFrame;
                if (!frame.IsVideoFrame() || frame.Data == null)
                {
                    continue;
                }
                if (firstFrameTime == null)
                {
                    firstFrameTime = frame.TimeStamp;
                }
                playedMs = Math.Abs((frame.TimeStamp - firstFrameTime.Value).TotalMilliseconds) / CurrentState.Speed;
                int wait = (int)(playedMs - unchecked(Environment.TickCount - startTick));
                if (wait > 0 && _cancel.Token.WaitHandle.WaitOne(wait))
                {
                    return;
                }
                Distribute(frame.Data, frame.TimeStamp);
            }
            _logger.LogInfo("The archive of channel " + _channelId + " ended");
        }
        catch (OperationCanceledException)
        {
            return;
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "Reading the archive of channel " + _channelId + " failed");
        }
        foreach (ArchiveFrameReceiver receiver in GetReceivers())
        {
            receiver.MarkEnded();
        }
        Close();
    }

    private void Stop()
    {
        LiveFrameSink.Shared.FrameArrived -= OnLiveFrame;
        if (_archiveReader != null)
        {
            _cancel.Cancel();
            _archiveReader.Dispose();
        }
    }

    private void Close()
    {
        if (Interlocked.Exchange(ref _closed, 1) == 0)
        {
            Closed?.Invoke();
        }
    }
}
