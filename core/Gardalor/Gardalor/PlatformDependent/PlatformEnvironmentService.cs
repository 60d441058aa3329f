using System;
using System.Linq;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// The running process's arguments; update packages are zip files.
    /// </summary>
    public class PlatformEnvironmentService : IPlatformEnvironmentService
    {
        public string ApplicationCommandLine
        {
            get { return string.Join(" ", Environment.GetCommandLineArgs().Skip(1)); }
        }

        public string ArchiveFileExtention
        {
            get { return "zip"; }
        }
    }
}
