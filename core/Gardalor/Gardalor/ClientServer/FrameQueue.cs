using System.Threading;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Between a frames receiver's download thread and the player: the download passes frames on
    /// through it and reads the player's signals (stop, or restart on a new thread).
    /// </summary>
    public class FrameQueue
    {
        private readonly FramesDistributor _distributor;
        private volatile bool _connected;
        private volatile bool _stopRequested;
        private volatile bool _threadRequested;
        private int _deliveredVideoFrames;

        public FrameQueue(FramesDistributor distributor)
        {
            _distributor = distributor;
        }

        /// <summary>Video frames passed on since the download started.</summary>
        public int DeliveredVideoFrames
        {
            get { return _deliveredVideoFrames; }
        }

        public void Connect()
        {
            _stopRequested = false;
            _threadRequested = false;
            _deliveredVideoFrames = 0;
            _connected = true;
        }

        public bool IsConnected()
        {
            return _connected && !_stopRequested;
        }

        public void Disconnected(bool isFinal)
        {
            _connected = false;
        }

        public void RequestStop()
        {
            _stopRequested = true;
        }

        public void RequestThread()
        {
            _threadRequested = true;
        }

        public bool IsStopSignalRequested()
        {
            return _stopRequested;
        }

        public bool IsThreadSignalRequested()
        {
            return _threadRequested;
        }

        /// <summary>Passes the frames (or the end-of-download notice, with no frames) to the player.</summary>
        public void NotifyDownloadFramesEnd(FrameWithRequestId frames)
        {
            if (frames.frame != null && frames.FrameType == FrameTypes.Video)
            {
                Interlocked.Add(ref _deliveredVideoFrames, frames.frame.FrameWithDepends.Length);
            }
            _distributor.Distribute(frames);
        }

        public void ProcessWorkerFailed(FrameWithRequestId frames)
        {
            _distributor.DistributeFailure(frames);
        }

        public void Clear()
        {
            _deliveredVideoFrames = 0;
        }
    }
}
