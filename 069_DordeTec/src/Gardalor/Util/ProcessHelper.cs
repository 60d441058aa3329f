using System.Diagnostics;

namespace Gardalor.Util
{
    /// <summary>Runs a program without a window and waits for it to end (up to the timeout).</summary>
    public static class ProcessHelper
    {
        public static void LaunchProgrammSilently(string fileName, string arguments, bool showWindow, int timeoutMs)
        {
            using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = !showWindow }))
                process?.WaitForExit(timeoutMs);
        }
    }
}
