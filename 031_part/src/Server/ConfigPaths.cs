using System.IO;
using Gardalor;

namespace GardalorServer
{
    /// <summary>
    /// Files of the server's data folder that its Windows service installer reads.
    /// </summary>
    internal static class ConfigPaths
    {
        /// <summary>Its first line, when present, names the Windows service.</summary>
        public static string ServiceNameFilePath
        {
            get { return Path.Combine(AppDataPaths.DataFolder, "ServiceName.txt"); }
        }
    }
}
