using System.IO;

namespace Gardalor
{
    /// <summary>
    /// A program's process name: its file name without folder and ".exe".
    /// </summary>
    public class ProcessName
    {
        public ProcessName(string programName)
        {
            Name = Path.GetFileName(programName);
            if (Name.EndsWith(".exe", System.StringComparison.OrdinalIgnoreCase))
            {
                Name = Name.Substring(0, Name.Length - 4);
            }
        }

        public string Name { get; }
    }
}
