/// <summary>The machine's physical memory, in bytes.</summary>
public class MemoryStatus
{
    public ulong TotalPhysical { get; set; }

    public ulong AvailablePhysical { get; set; }
}
