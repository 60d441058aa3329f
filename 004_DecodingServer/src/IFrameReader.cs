/*
 * Disposable frame source with a non-blocking try-get and a get that takes a timeout and a
 * cancellation token.
 */
#region Using directives

using System;
using System.Threading;

#endregion

internal interface IFrameReader : IDisposable
{
  bool TryGetFrame(out IFrameData frame);
  IFrameData GetFrame(int timeout, CancellationToken cancellationToken);
}
