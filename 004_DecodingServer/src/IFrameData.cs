/*
 * Disposable, referenced frame data that exposes its samples and can be sliced by count.
 */
#region Using directives

using System;

using Gardalor;

#endregion

interface IFrameData : IReferencedData, IDisposable
{
  FrameSource GetSamples();
  IFrameData Slice(int count);
}
