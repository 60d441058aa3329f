/*
 * Disposable buffer contract where writes take a byte range and flags, reads return frame data,
 * and both accept cancellation.
 */
#region Using directives

using System;
using System.Threading;

#endregion

interface IFrameBuffer : IDisposable
{
  IFrameData Read(int offset, int count, CancellationToken cancellationToken);
  void Write(byte[] buffer, int offset, int count, int flags, CancellationToken cancellationToken);
}
