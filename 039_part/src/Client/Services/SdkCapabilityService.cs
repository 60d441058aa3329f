using System;

internal class SdkCapabilityService : ISdkCapabilityService, IIFrameReceiveService, IDisposable
{
    public IIFrameReceiveService GetIFrameReceiveService()
    {
        return this;
    }

    public void Dispose()
    {
    }
}
