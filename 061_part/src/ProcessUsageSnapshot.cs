/// <summary>A process's CPU share (percent of the machine), private memory (MiB) and thread count at one sample.</summary>
internal class ProcessUsageSnapshot
{
    public ProcessUsageSnapshot(double cpuPercent, double memoryMb, int threadCount)
    {
        CpuPercent = cpuPercent;
        MemoryMb = memoryMb;
        ThreadCount = threadCount;
    }

    public double CpuPercent { get; }

    public double MemoryMb { get; }

    public int ThreadCount { get; }
}
