using System;
using System.IO;

namespace Gardalor
{
    /// <summary>
    /// The client-side programs' settings folder: the common application data folder's Gardalor
    /// folder, the one the programs also exchange notices through.
    /// </summary>
    public class ClientConfigRootPathProvider : IClientConfigRootPathProvider
    {
        public string ConfigPaths
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardalor"); }
        }
    }
}
