using System.Diagnostics;

/// <summary>The running processes a filter names.</summary>
public class ProcessFinder
{
    public virtual Process[] FindProcesses(ProcessNameFilter filter)
    {
        return Process.GetProcessesByName(filter.Name);
    }
}
