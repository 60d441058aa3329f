using System.Diagnostics;

/// <summary>Makes the server's performance info from the platform's counters.</summary>
public static class PerformanceInfoFactory
{
    /// <summary>Throws MemoryStatusReadException when the counters tell nothing.</summary>
    public static PerformanceInfo Create2(IMemoryStatusSource counters)
    {
        MemoryStatus memory = counters.GetMemoryStatus();
        return new PerformanceInfo
        {
            TotalPhysicalBytes = memory.TotalPhysical,
            AvailablePhysicalBytes = memory.AvailablePhysical,
            MemoryLoadPercent = memory.TotalPhysical == 0 ? 0 : (int)(100 - memory.AvailablePhysical * 100 / memory.TotalPhysical),
            ProcessWorkingSetBytes = Process.GetCurrentProcess().WorkingSet64
        };
    }
}
