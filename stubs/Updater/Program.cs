// Stands in for the product's updater program, which is not among the parts. The server unpacks an
// update package (this program and the new version in "New") and starts it with
//   -sourcefolder New -backupfolder Backup -destinationfolder <program folder> -pname <server program>
//   [-pargs <its arguments>] -pwait <server settings file>
// It waits until the server has ended, copies the new version over the program folder (the backup
// the server made stays in place) and starts the server again (on Linux through mono, its console
// going to server.log in the program folder); it logs to updater.log beside itself.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Stubs.Updater
{
    public static class Program
    {
        private const int WaitForServerMs = 60000;
        private const int GraceMs = 5000;

        public static int Main(string[] args)
        {
            Dictionary<string, string> options = ReadOptions(args);
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updater.log");
            try
            {
                WaitForExit(options["-pname"]);
                int copied = CopyFolder(options["-sourcefolder"], options["-destinationfolder"]);
                File.AppendAllText(log, "Copied " + copied + " file(s) from " + options["-sourcefolder"] + " to " + options["-destinationfolder"] + Environment.NewLine);
                StartServer(options["-pname"], options.ContainsKey("-pargs") ? options["-pargs"] : string.Empty, log);
                return 0;
            }
            catch (Exception exception)
            {
                File.AppendAllText(log, "Update failed: " + exception + Environment.NewLine);
                return 1;
            }
        }

        private static Dictionary<string, string> ReadOptions(string[] args)
        {
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i]] = args[i + 1];
            }
            return options;
        }

        /// <summary>
        /// Waits, at most a minute, until no process of the server's name runs; first a few seconds
        /// in any case, as a server run by mono does not show its name.
        /// </summary>
        private static void WaitForExit(string serverProgram)
        {
            Thread.Sleep(GraceMs);
            string name = Path.GetFileNameWithoutExtension(serverProgram);
            var waited = Stopwatch.StartNew();
            while (Process.GetProcessesByName(name).Any() && waited.ElapsedMilliseconds < WaitForServerMs)
            {
                Thread.Sleep(500);
            }
        }

        private static int CopyFolder(string source, string destination)
        {
            int copied = 0;
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(destination, file.Substring(source.Length).TrimStart('\\', '/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
                copied++;
            }
            return copied;
        }

        private static void StartServer(string serverProgram, string arguments, string log)
        {
            string program = File.Exists(serverProgram) ? serverProgram : serverProgram + ".exe";
            if (!File.Exists(program))
            {
                File.AppendAllText(log, "No server program " + serverProgram + " to start" + Environment.NewLine);
                return;
            }
            if (Path.DirectorySeparatorChar == '/')
            {
                // The server's console went with the old server: the new one writes to server.log.
                string serverLog = Path.Combine(Path.GetDirectoryName(program), "server.log");
                Process.Start(new ProcessStartInfo("/bin/sh", "-c \"exec mono '" + program + "' " + arguments + " >> '" + serverLog + "' 2>&1 < /dev/null\"") { UseShellExecute = false });
            }
            else
            {
                Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false });
            }
            File.AppendAllText(log, "Started " + program + Environment.NewLine);
        }
    }
}
