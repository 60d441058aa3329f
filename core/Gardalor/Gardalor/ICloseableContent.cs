using System;

namespace Gardalor
{
    /// <summary>
    /// Window content that frees what it holds when its window closes.
    /// </summary>
    public interface ICloseableContent : IDisposable
    {
    }
}
