using System.Linq;

/// <summary>A command given on the program's command line: its function (-run_client) and the parameters after it.</summary>
public class CommandLine
{
    private readonly string _functionName;
    private readonly string[] _params;

    public CommandLine(string[] args)
    {
        _functionName = args.Length > 0 ? args[0] : string.Empty;
        _params = args.Skip(1).ToArray();
    }

    public string GetFunctionName()
    {
        return _functionName;
    }

    public string[] GetParams()
    {
        return _params;
    }

    public override string ToString()
    {
        return string.Join(" ", new[] { _functionName }.Concat(_params));
    }
}
