/*
 * Reads frame length and flags from a segment and returns frame byte segments by index;
 * disposable.
 */
using System;
using Gardalor;

internal interface IFrameEncoder : IDisposable
{
    uint ReadFrameLength(IFrameSegment sharedMemory);

    ushort ReadFrameFlags(IFrameSegment sharedMemory);
    
    ReferencedEnumerable<IReferencedBytes> GetFrameSegments(int index);
}
