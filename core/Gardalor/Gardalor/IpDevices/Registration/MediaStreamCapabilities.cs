namespace Gardalor.IpDevices.Registration
{
    /// <summary>The settings a stream format lets the user set, one entry per stream (main stream first).</summary>
    public class MediaStreamCapabilities
    {
        public DeviceParameters[] SupportedExtraParameters { get; set; }
    }
}
