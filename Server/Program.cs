using System;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;

/// <summary>
/// The server's start: reads the start settings (Server.exe.config), builds 031_part's
/// InstallationModule in the application host, which starts every service and the request host,
/// and runs until Ctrl+C or "stop" on its console, then stops cleanly.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        ServerStartSettings settings = ServerStartSettings.Current;
        AppDataPaths.DataFolder = settings.DataFolder;
        Directory.CreateDirectory(settings.DataFolder);
        ConfigCleanup.RemoveConfigOnStart(new CHelpers());

        var application = new ServerApplication();
        AppHostFactory host = AppHostFactory.Create<InstallationModule>(application, new CommandLineArgs2(args, false));
        try
        {
            host.Start();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("The server failed to start: " + ex.Message);
            AppLog.FireError(ex, "The server failed to start");
            return 1;
        }

        Console.WriteLine("Services started: " + application.Services.Count);
        Console.WriteLine("Native requests: " + string.Join(", ", application.RequestHost.RequestTypes.Select(type => type.Name)));
        Console.WriteLine("HTTP requests: " + string.Join(", ", application.RequestHost.RawRequestNames.Concat(application.RequestHost.QueryNames)));
        Console.WriteLine("Listening on http://" + settings.Address + ":" + settings.Port + "/ (data folder " + settings.DataFolder + "); Ctrl+C or \"stop\" stops");

        var stopped = new ManualResetEvent(false);
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            stopped.Set();
        };
        new Thread(() => WaitForStopCommand(stopped)) { IsBackground = true }.Start();
        stopped.WaitOne();

        host.Shutdown("The server was stopped");
        Console.WriteLine("Server stopped");
        return 0;
    }

    /// <summary>"stop" on the console stops the server; a console that is closed or absent does not.</summary>
    private static void WaitForStopCommand(ManualResetEvent stopped)
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Equals("stop", StringComparison.OrdinalIgnoreCase))
            {
                stopped.Set();
                return;
            }
        }
    }
}
