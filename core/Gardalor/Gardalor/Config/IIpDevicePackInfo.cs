namespace Gardalor.Config
{
    /// <summary>The server's device pack: the registry of the device models it can connect.</summary>
    public interface IIpDevicePackInfo
    {
        /// <summary>Null when the server has no device pack.</summary>
        System.Version Version { get; }
    }
}
