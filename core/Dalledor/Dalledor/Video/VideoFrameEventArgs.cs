using System;
using Dalledor.Imaging;
using Dalledor.Imaging;

namespace Dalledor.Video
{
    /// <summary>A frame of a video source.</summary>
    public sealed class VideoFrameEventArgs : MatrixUpdatedEventArgs
    {
        public VideoFrameEventArgs(DateTime timeStamp, IImageMatrix matrix)
            : base(timeStamp)
        {
            Matrix = matrix;
        }

        public IImageMatrix Matrix { get; }
    }
}
