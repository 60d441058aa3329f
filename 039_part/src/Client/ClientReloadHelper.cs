using System;
using System.Diagnostics;
using System.Linq;
using Gardalor;

internal static class ClientReloadHelper
{
    /// <summary>Starts the client again with the same command line and ends this one; false when the new one did not start.</summary>
    public static bool TryReloadClient(bool silent)
    {
        try
        {
            string[] args = Environment.GetCommandLineArgs();
            Process.Start(args[0], string.Join(" ", args.Skip(1).Select(a => "\"" + a + "\"")));
            AppExit.Exit(0);
            return true;
        }
        catch (Exception ex)
        {
            if (!silent)
            {
                AppLog.FireError(ex, "The client could not be restarted");
            }
            return false;
        }
    }
}
