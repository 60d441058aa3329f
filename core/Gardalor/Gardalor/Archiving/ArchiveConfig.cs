using System;
using System.Xml.Serialization;
using Gardalor.Util;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The archive's configuration file: the id that ties the archive's logical drives to it.
    /// </summary>
    public class ArchiveConfig
    {
        public ArchiveConfig()
        {
        }

        public ArchiveConfig(string fileName, Guid archiveId)
        {
            FileName = fileName;
            ArchiveId = archiveId;
        }

        public Guid ArchiveId { get; set; }

        /// <summary>The Firebird server of the archive's databases.</summary>
        public ArchiveFirebirdConfig FirebirdConfig { get; set; } = new ArchiveFirebirdConfig();

        /// <summary>The longest gap, in days, that still counts in a channel's archive depth.</summary>
        public double ArchiveMaxHoleSizeForDeepnessCalculationInDays { get; set; } = 1;

        /// <summary>The PostgreSQL server of the search's motion objects database; an empty user means the default one.</summary>
        public ArchivePostgreSqlConfig PostgreSqlConfig { get; set; } = new ArchivePostgreSqlConfig();

        [XmlIgnore]
        public string FileName { get; set; }

        /// <summary>The PostgreSQL server on this machine.</summary>
        public static ArchivePostgreSqlConfig GetDefaultPostgreSqlConfig()
        {
            return new ArchivePostgreSqlConfig { Ip = "127.0.0.1", Port = 5432, User = "postgres", Password = "postgres" };
        }

        /// <summary>The address and account of a PostgreSQL server.</summary>
        public class ArchivePostgreSqlConfig
        {
            public string Ip { get; set; } = string.Empty;

            public int Port { get; set; }

            public string User { get; set; } = string.Empty;

            public string Password { get; set; } = string.Empty;
        }

        /// <summary>Reads the file at path (null when missing or damaged); it is saved later under fileName.</summary>
        public static ArchiveConfig Deserialize(string path, string fileName)
        {
            ArchiveConfig config = XmlConfigFile.Read<ArchiveConfig>(path);
            if (config != null)
            {
                config.FileName = fileName;
            }
            return config;
        }
    }
}
