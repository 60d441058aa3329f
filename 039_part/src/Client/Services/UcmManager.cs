using System;

internal class UcmManager : IUcmManager, IDisposable
{
    public void Dispose()
    {
    }
}
