/// <summary>How the program starts: its command line and whether it has windows.</summary>
public class StartupOptions
{
    public StartupOptions(string[] args, bool isGuiApplication)
    {
        Args = args ?? new string[0];
        IsGuiApplication = isGuiApplication;
    }

    public string[] Args { get; }

    public bool IsGuiApplication { get; }
}
