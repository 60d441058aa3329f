namespace Gardalor.IpDevices.Registration
{
    /// <summary>What a device model offers for one stream format.</summary>
    public class MediaStream_RegInfo
    {
        public MediaStreamCapabilities Capabilities { get; set; } = new MediaStreamCapabilities();
    }
}
