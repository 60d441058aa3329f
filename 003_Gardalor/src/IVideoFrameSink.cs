/*
 * Takes raw video frames for processing and reports its current DateTime.
 */
using System;
using Gardalor.RealTimeFrameProviding;

internal interface IVideoFrameSink
{
    DateTime GetCurrentTime();
    void ProcessVideoFrame(RawFrameWrapper fr);
}
