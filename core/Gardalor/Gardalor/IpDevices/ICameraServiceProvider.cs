using System;

namespace Gardalor.IpDevices
{
    /// <summary>A device driver's service that reads a camera's own settings.</summary>
    public interface ICameraServiceProvider
    {
        IAsyncResult BeginGetCapabilities(AsyncCallback callback, object state);

        DeviceCapabilities EndGetCapabilities(IAsyncResult asyncResult);
    }
}
