using System;

internal partial class ServerChannelProvider : IDisposable
{
    /// <summary>Set once the provider is disposed: then no channel is available through it.</summary>
    public bool IsDisposed { get; private set; }

    public void Dispose()
    {
        IsDisposed = true;
    }
}
