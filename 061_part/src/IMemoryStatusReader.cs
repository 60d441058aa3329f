/// <summary>Reads the machine's memory status; throws MemoryStatusReadException when the system tells nothing.</summary>
internal interface IMemoryStatusReader
{
    MemoryStatus ReadMemoryStatus();
}
