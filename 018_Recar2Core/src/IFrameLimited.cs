using System;
using Recar2.Algorithms;
using Recar2.Algorithms.Primitives;

namespace Recar2.ProcessUnit
{
    /// <summary>Takes the frames of a video channel; when it is busy the oldest queued frames are dropped.</summary>
    internal interface IFrameLimited
    {
        void ProcessVideoFrame(Matrix matrix, DateTime created, IFrameMetadata metadata);
    }
}
