using System.Diagnostics;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// Starts and finds the programs of the product.
    /// </summary>
    public class ApplicationStarter
    {
        public Process StartProcess(ProcessStartInfo startInfo)
        {
            return Process.Start(startInfo);
        }

        public Process[] GetAllProcessesByName(ProcessName processName)
        {
            return Process.GetProcessesByName(processName.Name);
        }
    }
}
