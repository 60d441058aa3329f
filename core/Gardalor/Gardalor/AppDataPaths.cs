using System;
using System.IO;

namespace Gardalor
{
    /// <summary>
    /// Where the server keeps its data: settings, archive configuration and state files. The server's
    /// start points DataFolder at the folder its settings file names.
    /// </summary>
    public static class AppDataPaths
    {
        public static string DataFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardalor");

        /// <summary>The folder of the program's data (its config storage, server configs and state files).</summary>
        public static string AppDirectory()
        {
            return DataFolder;
        }

        /// <summary>The archive's configuration (its ArchiveId), shared by the system and the network archive.</summary>
        public static string ArchiveConfigFileForTheSystemAndNetwork()
        {
            return Path.Combine(DataFolder, "ArchiveConfig.xml");
        }

        /// <summary>The server settings the configurator applied.</summary>
        public static string ServerSettingsFile()
        {
            return Path.Combine(DataFolder, "ServerSettings.json");
        }

        /// <summary>Present while the server is blocked.</summary>
        public static string ServerBlockedFile()
        {
            return Path.Combine(DataFolder, "ServerBlocked");
        }

        /// <summary>The server's own SSL certificate file, once one was uploaded.</summary>
        public static string SslCertificateFile()
        {
            return Path.Combine(DataFolder, "ServerCertificate.cer");
        }
    }
}
