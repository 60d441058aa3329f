using System;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Hands the frames a receiver got to the player. Subscribers must take what they need during the
    /// call: the frames are released afterwards.
    /// </summary>
    public class FramesDistributor
    {
        public event Action<FrameWithRequestId> FramesReceived;

        public event Action<FrameWithRequestId> DownloadFailed;

        public void Distribute(FrameWithRequestId frames)
        {
            FramesReceived?.Invoke(frames);
        }

        public void DistributeFailure(FrameWithRequestId frames)
        {
            DownloadFailed?.Invoke(frames);
        }
    }
}
