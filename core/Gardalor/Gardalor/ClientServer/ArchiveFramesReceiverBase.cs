using System.Threading;
using Gardalor.Archiving;
using Gardalor.Util;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Plays a channel's archive: Start runs the download on its own thread, which passes frames on
    /// through FrameQueue until it is stopped or has passed maxBufferedVideoFrames video frames.
    /// </summary>
    public abstract class ArchiveFramesReceiverBase
    {
        private readonly ArchiveFramesReceiverParams _receiverParams;
        private readonly int _maxBufferedVideoFrames;
        private ThreadArgs _thread;

        /// <summary>Video frames received on the current connection.</summary>
        protected int _lastConnectionFrameNum;

        /// <summary>How long the download waits (ms) while the player is not connected.</summary>
        protected int _lastDownloadFramesFrequency = 40;

        protected ArchiveFramesReceiverBase(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor,
            int maxBufferedVideoFrames)
        {
            _receiverParams = receiverParams;
            _maxBufferedVideoFrames = maxBufferedVideoFrames;
            FrameQueue = new FrameQueue(framesDistributor);
        }

        protected FrameQueue FrameQueue { get; }

        protected bool IsFramesEnough
        {
            get { return _maxBufferedVideoFrames > 0 && FrameQueue.DeliveredVideoFrames >= _maxBufferedVideoFrames; }
        }

        public void Start()
        {
            FrameQueue.Connect();
            _thread = ThreadWrapper.Run(ArchiveDownloadFramesWorkFunc, GetType().Name, ThreadPriority.Normal,
                ThreadUtils.ThreadMaxStackSize, _receiverParams);
        }

        /// <summary>Waits up to the given time for the download thread to end.</summary>
        public bool Join(int timeoutMs)
        {
            return _thread == null || _thread.Thread.Join(timeoutMs);
        }

        public virtual void Stop()
        {
            FrameQueue.RequestStop();
            _thread?.Cancel();
        }

        protected abstract void ArchiveDownloadFramesWorkFunc(ThreadArgs threadArgs);
    }
}
