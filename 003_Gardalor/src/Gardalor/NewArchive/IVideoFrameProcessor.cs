/*
 * Processes raw video frames one at a time and reports the time of the last frame.
 */
using Gardalor.RealTimeFrameProviding;
using Gardalor.NativeArchive3;
using System;

namespace Gardalor.NewArchive
{
    internal interface IVideoFrameProcessor
    {
        DateTime GetLastFrameTime();

        void ProcessVideoFrame(RawFrameWrapper fr);
    }
}
