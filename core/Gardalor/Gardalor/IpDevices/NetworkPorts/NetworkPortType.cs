namespace Gardalor.IpDevices.NetworkPorts
{
    /// <summary>
    /// How a device's port is reached: a port of the device this machine connects to (Remote), or a
    /// port this machine opens for the device (Local).
    /// </summary>
    public enum NetworkPortType
    {
        Remote,
        Local,

        // A device's TCP port the program's requests go to, under the names the device descriptions give it.
        Tcp = Remote,
        Tcp_RequestDependent = Remote
    }
}
