using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lanviza.Tests
{
    /// <summary>
    /// Debian's pure-ftpd on 127.0.0.1 and a free port, with one virtual user whose home holds the /DATA
    /// folder the plug-in polls (.ci/run installs the package; the server runs as root and drops to
    /// nobody for the user's files).
    /// </summary>
    internal sealed class PureFtpServer : IDisposable
    {
        public const string User = "lanviza";
        public const string Password = "ftp-secret";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "lanviza-ftp-" + Guid.NewGuid().ToString("N"));
        private readonly Process _process;

        public PureFtpServer()
        {
            DataFolder = Path.Combine(_folder, "home", "DATA");
            Directory.CreateDirectory(DataFolder);
            Run("chmod", "-R 777 " + _folder);
            Run("sh", $"-c \"printf '{Password}\\n{Password}\\n' | pure-pw useradd {User} -u 65534 -g 65534 -d {_folder}/home -f {_folder}/passwd -F {_folder}/users.pdb -m\"");
            Port = FreePort();
            _process = Process.Start(new ProcessStartInfo("pure-ftpd", $"-S 127.0.0.1,{Port} -l puredb:{_folder}/users.pdb -E -A -u 1 -P 127.0.0.1")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            for (int i = 0; i < 100 && !Listens(); i++)
            {
                Thread.Sleep(100);
            }
        }

        public int Port { get; }

        public string DataFolder { get; }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Puts an event file into /DATA, named with its UTC time stamp as the FTP server's sources name them.</summary>
        public string PutEventFile(DateTime utcTime, string json)
        {
            string path = Path.Combine(DataFolder, "events_" + utcTime.ToString("yyyy-MM-dd_HH_mm_ss_fff") + ".json");
            File.WriteAllText(path, json);
            return path;
        }

        public void Dispose()
        {
            try
            {
                _process.Kill();
                _process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            Directory.Delete(_folder, true);
        }

        private bool Listens()
        {
            try
            {
                using (new TcpClient("127.0.0.1", Port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static void Run(string file, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }
    }
}
