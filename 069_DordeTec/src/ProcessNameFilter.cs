/// <summary>Finds processes by name (without the extension).</summary>
public class ProcessNameFilter
{
    public ProcessNameFilter(string name)
    {
        Name = name;
    }

    public string Name { get; }
}
