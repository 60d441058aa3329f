using System.Runtime.InteropServices;

/// <summary>The memory status GlobalMemoryStatusEx fills (Windows), read as a MemoryStatus.</summary>
[StructLayout(LayoutKind.Sequential)]
internal class MEMORYSTATUSEX
{
    public uint dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
    public uint dwMemoryLoad;
    public ulong ullTotalPhys;
    public ulong ullAvailPhys;
    public ulong ullTotalPageFile;
    public ulong ullAvailPageFile;
    public ulong ullTotalVirtual;
    public ulong ullAvailVirtual;
    public ulong ullAvailExtendedVirtual;

    public static implicit operator MemoryStatus(MEMORYSTATUSEX status)
    {
        return new MemoryStatus { TotalPhysical = status.ullTotalPhys, AvailablePhysical = status.ullAvailPhys };
    }
}
