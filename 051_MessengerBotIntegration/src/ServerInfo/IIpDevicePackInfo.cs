using System;

/// <summary>The device pack the server drives its cameras with; its version is null when none is installed.</summary>
public interface IIpDevicePackInfo
{
    Version Version { get; }
}
