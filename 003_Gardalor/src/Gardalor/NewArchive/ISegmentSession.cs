/*
 * Disposable segment session whose end time is set through a nullable DateTime.
 */
using System;

namespace Gardalor.NewArchive
{
    internal interface ISegmentSession : IDisposable
    {
        void SetEndTime(DateTime? endTime);
    }
}
