using System.Diagnostics;
using System.IO;

/// <summary>Starts the guardian program beside the shell (Guardian.exe), with -nvr in NVR mode.</summary>
public static class NvrGuardianProcess
{
    public static void StartDefault()
    {
        Start(string.Empty);
    }

    public static void StartForNvr()
    {
        Start("-nvr");
    }

    private static void Start(string arguments)
    {
        string path = Path.Combine(AppEnvironment.GetBaseDirectory(), FilePaths.GuardianExecutableName);
        using (Process.Start(new ProcessStartInfo(path, arguments) { UseShellExecute = false }))
        {
        }
    }
}
