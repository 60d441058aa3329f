using System.Diagnostics;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// Finds the running programs of the product.
    /// </summary>
    public class ApplicationStarter
    {
        public Process[] GetAllProcessesByName(ProcessName processName)
        {
            return Process.GetProcessesByName(processName.Name);
        }
    }
}
