using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using Gardalor;
using Gardalor.Config;

namespace DordeTec.Tests
{
    /// <summary>The shell's timers in the tests: ticks on a pool thread (no WPF dispatcher runs here).</summary>
    internal class PoolTimerFactory : ITimerFactory
    {
        public ServerStatusTimer CreateTimer(TimeSpan interval, DispatcherPriority priority, EventHandler tick, Dispatcher dispatcher)
        {
            return new ServerStatusTimer(TimeSpan.FromMilliseconds(100), priority, tick, null);
        }
    }

    /// <summary>
    /// A Client.exe beside the tests that writes the arguments it was started with to client-args.txt, one a
    /// line: what the shell's launches hand the client.
    /// </summary>
    internal static class RecordingClient
    {
        public static string ArgumentsFile => Path.Combine(AppEnvironment.GetBaseDirectory(), "client-args.txt");

        public static void Install()
        {
            string client = Path.Combine(AppEnvironment.GetBaseDirectory(), FilePaths.ClientExecutableName);
            File.WriteAllText(client, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > \"" + ArgumentsFile + ".tmp\"\nmv \"" + ArgumentsFile + ".tmp\" \"" + ArgumentsFile + "\"\n");
            Process.Start("chmod", "+x \"" + client + "\"").WaitForExit();
            File.Delete(ArgumentsFile);
        }

        public static string[] WaitForArguments(int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!File.Exists(ArgumentsFile) && watch.ElapsedMilliseconds < timeoutMs)
                Thread.Sleep(100);
            return File.Exists(ArgumentsFile) ? File.ReadAllLines(ArgumentsFile) : null;
        }
    }
}
