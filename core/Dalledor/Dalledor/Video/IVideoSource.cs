using System;

namespace Dalledor.Video
{
    /// <summary>A source of frames: opened, started and stopped; each frame comes through FrameReceived.</summary>
    public interface IVideoSource : IDisposable
    {
        string Address { get; }

        VideoSourceState State { get; }

        event EventHandler<VideoFrameEventArgs> FrameReceived;

        void Open();

        void Start();

        void Stop();
    }
}
