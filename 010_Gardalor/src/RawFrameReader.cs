/*
 * Pulls raw frames from a RealTimeFrameSource one request at a time and hands them to callers
 * through an async MoveNext loop. The constructor subscribes to FrameReceived and issues the first
 * request. The event handler queues each received frame with its dependencies. When no frame
 * arrives, it queues a null marker and sets a done or can't-seek flag. MoveNextAsync drains the
 * queue, asks for more after each video frame, and stops at a frame later than the absolute limit.
 * Dispose stops and releases the source and the queue.
 */
using Gardalor;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Archiving;
using System;
using System.Threading.Tasks;
using System.Threading;

public class RawFrameReader : IDisposable, IRawFrameProvider
{
    private readonly RealTimeFrameSource _provider;
    private readonly CancellationToken _cancel;
    private readonly DateTime _time;
    private readonly DateTime _absolute;
    /// <summary>
    /// Set once enumeration has ended, so every later MoveNextAsync call returns false at once.
    /// </summary>
    private bool _firstFrameRequested;
    private bool _cantSeek;
    private bool _providerDone;

    private readonly AsyncDataQueue<RawFrameWrapper> _rawFramesQueue = new AsyncDataQueue<RawFrameWrapper>(100, false, false);

    public RawFrameReader(RealTimeFrameSource provider, 
        DateTime time, 
        DateTime absolute, 
        CancellationToken cancel)
    {
        _provider = provider;
        _cancel = cancel;
        _time = time;
        _absolute = absolute;

        _provider.FrameReceived += _provider_FrameReceived;
        _provider.RequestNextFrames(true, 1, false, true, 32, AddressFormatter.Default, SearchTypes.Nearest, _time, false, false, false);
    }

    public RawFrameWrapper CurrentFrame { get; private set; }

    public async Task<bool> MoveNextAsync()
    {
        if (_firstFrameRequested)
            return false;

        while (!_cancel.IsCancellationRequested)
        {
            // A null entry is the marker ProcessFrame queues when the source returns no frame, and
            // the flag set with it decides whether to stop or throw.
            var packet = await _rawFramesQueue.DequeueAsync(_cancel);
            if (packet != null)
            {
                if (packet.TimeStamp > _absolute)
                    break;

                CurrentFrame = packet;
                if (CurrentFrame.IsVideoFrame())
                    RequestNextFrameIfPossible();

                return true;
            }

            if (_providerDone)
                break;

            if (_cantSeek)
                throw new FrameReadException();
        }

        _firstFrameRequested = true;
        return false;
    }

    public void Dispose()
    {
        _provider.Stop();
        _provider.Dispose();
        _rawFramesQueue.Dispose();
    }

    private void ProcessFrame(FrameReadyEventArgs packet)
    {
        try
        {
            if (packet == null)
                return;

            if (packet.frame != null)
            {
                foreach (var frame in packet.frame.FrameWithDepends)
                    _rawFramesQueue.Enqueue(frame);
            }
            else
            {
                if (packet.IsKeyFrame == true)
                    _providerDone = true;
                else
                    _cantSeek = true;

                _rawFramesQueue.Enqueue(null);
            }
        }
        catch (Exception)
        {
            // Any failure while queueing is treated like a failed seek.
            _cantSeek = true;
        }
    }

    private void RequestNextFrameIfPossible()
    {
        if (_provider.CanRequestNextFrames)
            _provider.RequestNextFrames(true, 1, false, true, 32, AddressFormatter.Default, SearchTypes.Nearest, _time, false, false, false);
    }

    private void _provider_FrameReceived(Guid channel, FrameReadyEventArgs packet)
    {
        ProcessFrame(packet);
    }
}
