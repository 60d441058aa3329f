/*
 * Disposable opener that starts segment sessions by index and duration.
 */
using System;

namespace Gardalor.NewArchive
{
    internal interface ISegmentOpener : IDisposable
    {
        ISegmentSession OpenSegment(int index, double duration);
    }
}
