using System;
using System.Threading;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// A channel's recorded video frames, handed out on request through the server's archive reader
    /// (ArchiveFramesReceiverFactory): the first request starts reading at its time, and each request
    /// lets the next frames through FrameReceived. The end of the archive comes as an answer without a
    /// frame marked as a key frame, a failed read as one without that mark.
    /// </summary>
    public class RealTimeFrameSource : IDisposable
    {
        private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;
        private readonly Guid _channelId;
        private readonly User _user;
        private readonly SemaphoreSlim _requested = new SemaphoreSlim(0);
        private ArchiveFramesReceiverBase _receiver;
        private volatile bool _ended;
        private volatile bool _stopped;

        public RealTimeFrameSource(ArchiveFramesReceiverFactory framesReceiverFactory, Guid channelId, User user)
        {
            _framesReceiverFactory = framesReceiverFactory;
            _channelId = channelId;
            _user = user;
        }

        public event Action<Guid, FrameReadyEventArgs> FrameReceived;

        /// <summary>False once the source ended or stopped.</summary>
        public bool CanRequestNextFrames
        {
            get { return !_ended && !_stopped; }
        }

        /// <summary>Lets framesCount more video frames through; the first request starts reading at the time, in the direction and with the search type given.</summary>
        public void RequestNextFrames(bool isForward, int framesCount, bool onlyKeyFrames, bool withDepends, int maxBufferedFrames,
            AddressFormatter formatter, SearchTypes searchType, DateTime time, bool withSound, bool fromDevice, bool disableOldArchive)
        {
            if (!CanRequestNextFrames)
            {
                return;
            }
            if (_receiver == null)
            {
                var start = new FrameLink(_channelId, time, null);
                var receiverParams = new ArchiveFramesReceiverParams(Guid.Empty, _channelId, start, withSound ? start : null, Guid.NewGuid(),
                    isForward, 1, false, onlyKeyFrames, false, false, searchType, disableOldArchive);
                var distributor = new FramesDistributor();
                distributor.FramesReceived += OnFramesReceived;
                distributor.DownloadFailed += failed => Answer(null, false);
                _receiver = _framesReceiverFactory.GetFramesReceiver(receiverParams, distributor, 0, _user);
                _receiver.Start();
            }
            _requested.Release(Math.Max(1, framesCount));
        }

        public void Stop()
        {
            _stopped = true;
            _receiver?.Stop();
            _requested.Release();
        }

        public void Dispose()
        {
            Stop();
            _receiver?.Join(5000);
        }

        /// <summary>Runs on the reader's thread: each video frame waits for a request, so the reader goes no faster than the frames are asked for.</summary>
        private void OnFramesReceived(FrameWithRequestId received)
        {
            if (received.frame == null)
            {
                _ended = true;
                Answer(null, true);
                return;
            }
            if (received.FrameType != FrameTypes.Video)
            {
                return;
            }
            foreach (RawFrameWrapper frame in received.frame.FrameWithDepends)
            {
                _requested.Wait();
                if (_stopped)
                {
                    return;
                }
                // The reader gives its frames back after the call: the answer keeps their data.
                var copy = new RawFrameWrapper(frame.FrameType, frame.TimeStamp, frame.Data);
                Answer(new FrameRef(new[] { copy }, _channelId), null);
            }
        }

        private void Answer(FrameRef frame, bool? isKeyFrame)
        {
            if (!_stopped)
            {
                FrameReceived?.Invoke(_channelId, new FrameReadyEventArgs(frame, isKeyFrame));
            }
        }
    }
}
