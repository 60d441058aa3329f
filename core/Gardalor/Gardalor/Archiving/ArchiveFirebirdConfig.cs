namespace Gardalor.Archiving
{
    /// <summary>
    /// How the archive reaches the Firebird server that holds its databases: address, account, where
    /// the server keeps the files and the connection pool. The defaults are a local server.
    /// </summary>
    public class ArchiveFirebirdConfig
    {
        public string Ip { get; set; } = "127.0.0.1";

        public int Port { get; set; } = 3050;

        public string User { get; set; } = "SYSDBA";

        public string Password { get; set; } = string.Empty;

        public bool IsEmbedded { get; set; }

        /// <summary>The server opens the files where the archive keeps them (else under DatabaseStoragePath).</summary>
        public bool IsLocalDatabaseStorage { get; set; } = true;

        public string DatabaseStoragePath { get; set; } = string.Empty;

        public int ConnectionTimeoutSeconds { get; set; } = 15;

        public int ConnectionLifeTimeSeconds { get; set; }

        public bool Pooling { get; set; }

        public int MinPoolSize { get; set; }

        public int MaxPoolSize { get; set; } = 100;

        /// <summary>Set when the archive came from a version that kept no Firebird databases.</summary>
        public bool DisableForOldVersion { get; set; }
    }
}
