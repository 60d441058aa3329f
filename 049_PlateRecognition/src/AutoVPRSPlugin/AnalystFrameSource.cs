using System;
using Dalledor.Imaging;
using Dalledor.Video;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// The channel's frames as the plate engine's video source: the analyst hands on each frame the
    /// server gives it while the engine runs the source.
    /// </summary>
    internal sealed class AnalystFrameSource : IVideoSource
    {
        public string Address => "analyst";

        public VideoSourceState State { get; private set; } = VideoSourceState.Ready;

        public event EventHandler<VideoFrameEventArgs> FrameReceived;

        public void Open()
        {
        }

        public void Start()
        {
            State = VideoSourceState.Running;
        }

        public void Stop()
        {
            State = VideoSourceState.Ready;
        }

        public void Push(IImageMatrix matrix, DateTime timeStamp)
        {
            if (State == VideoSourceState.Running)
            {
                FrameReceived?.Invoke(this, new VideoFrameEventArgs(timeStamp, matrix));
            }
        }

        public void Dispose()
        {
            State = VideoSourceState.Disposed;
        }
    }
}
