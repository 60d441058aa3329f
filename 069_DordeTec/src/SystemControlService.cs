using System;
using System.Diagnostics;

/// <summary>Shuts the machine down or restarts it with the system's shutdown command.</summary>
public class SystemControlService : ISystemControlService
{
    public void Shutdown()
    {
        Run(Environment.OSVersion.Platform == PlatformID.Win32NT ? "/s /t 0" : "-h now");
    }

    public void Reboot()
    {
        Run(Environment.OSVersion.Platform == PlatformID.Win32NT ? "/r /t 0" : "-r now");
    }

    private static void Run(string arguments)
    {
        using (Process.Start(new ProcessStartInfo("shutdown", arguments) { UseShellExecute = false, CreateNoWindow = true }))
        {
        }
    }
}
