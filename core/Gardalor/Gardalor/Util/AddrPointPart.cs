namespace Gardalor.Util
{
    /// <summary>A part of a device's address ("host", "host:port", "[IPv6]:port").</summary>
    public enum AddrPointPart
    {
        Host,
        Port,

        /// <summary>The host, under the names older screens use.</summary>
        Address = Host,
        giHostPart = Host,
        giPortPart = Port
    }
}
