/*
 * Disposable frame queue that also writes FrameRef items, supporting lookup, selection by query,
 * enqueueing and counting.
 */
#region Using directives

using System;

using Gardalor;
using Gardalor.RealTimeFrameProviding;

#endregion

interface IFrameQueue : IQueueWriter<FrameRef>, IDisposable
{
  FrameLookup FindFrame(FrameQuery query);
  void EnqueueFrame(FrameRef frame);
  FrameSelection SelectFrames(FrameQuery query);
  int GetFrameCount();
}
