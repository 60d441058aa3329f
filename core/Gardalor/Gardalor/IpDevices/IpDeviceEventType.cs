namespace Gardalor.IpDevices
{
    /// <summary>What a device's driver reports.</summary>
    public enum IpDeviceEventType
    {
        Other,
        /// <summary>The device refused the login and password.</summary>
        Unauthorized
    }
}
