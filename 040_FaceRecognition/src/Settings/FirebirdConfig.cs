/*
 * Holds the connection parameters for one Firebird database file and derives the file name and
 * directory from the full path on each read.
 */
using System;
using System.IO;
using Gardalor.Config;

namespace FaceRecognition.Settings
{
    public class FirebirdConfig
    {
        public readonly string DatabaseFileFullPath;

        public string DatabaseFileName => Path.GetFileName(DatabaseFileFullPath);

        public string DatabaseLocalDirectory => Path.GetDirectoryName(DatabaseFileFullPath);

        public readonly bool IsLocalDatabaseStorage = true;

        public readonly string Host = "127.0.0.1";

        public readonly int Port = 3050;

        public readonly string User = "SYSDBA";

        public readonly string Password = "masterkey";

        public readonly int ConnectionTimeoutSeconds = 60;

        public readonly int ConnectionLifeTimeSeconds = 60;

        public FirebirdConfig(string databaseFileFullPath, GeneralSettings generalSettings, DatabaseConfig databaseConfig)
        {
            DatabaseFileFullPath = databaseFileFullPath;
            // Without general settings, the field initializers stand: local storage, the loopback
            // host, the default port and the built-in credentials.
            if (generalSettings == null) return;
            bool isDedicated = generalSettings.IsDedicated;
            // When IsDedicated is true, the host, port and credentials come from the general
            // settings and storage is marked non-local. Otherwise they come from databaseConfig
            // and storage is local. A null databaseConfig therefore throws only in the
            // non-dedicated case.
            Host = isDedicated? generalSettings.IpAddress.Trim() : databaseConfig.Ip;
            Port = isDedicated ? generalSettings.Port : databaseConfig.Port;
            User = isDedicated ? generalSettings.User : databaseConfig.User;
            Password = isDedicated ? generalSettings.Password : databaseConfig.Password;
            IsLocalDatabaseStorage = !isDedicated;
        }
    }
}
