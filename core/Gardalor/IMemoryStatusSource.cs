/// <summary>The platform's performance counters the server reports: its memory.</summary>
public interface IMemoryStatusSource
{
    /// <summary>Throws MemoryStatusReadException when the system tells nothing.</summary>
    MemoryStatus GetMemoryStatus();
}
