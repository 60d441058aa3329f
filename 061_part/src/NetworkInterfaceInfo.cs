/// <summary>A network interface: its description, type and speed (bit/s).</summary>
public class NetworkInterfaceInfo
{
    public NetworkInterfaceInfo(string description, string interfaceType, long speed)
    {
        Description = description;
        InterfaceType = interfaceType;
        Speed = speed;
    }

    public string Description { get; }

    public string InterfaceType { get; }

    public long Speed { get; }
}
