namespace Gardalor.IpDevices.Registration
{
    /// <summary>The protocol a device's stream comes over.</summary>
    public enum NetworkConnectionTypes
    {
        Http,
        Rtsp,
        Onvif,
        Proprietary
    }
}
