using System;

/// <summary>How loaded the server's machine is: its memory and the server process's share of it.</summary>
[Serializable, GardalorSerializable]
public class PerformanceInfo
{
    public ulong TotalPhysicalBytes { get; set; }

    public ulong AvailablePhysicalBytes { get; set; }

    /// <summary>The share of the physical memory in use, in percent.</summary>
    public int MemoryLoadPercent { get; set; }

    /// <summary>The memory the server process holds.</summary>
    public long ProcessWorkingSetBytes { get; set; }
}
