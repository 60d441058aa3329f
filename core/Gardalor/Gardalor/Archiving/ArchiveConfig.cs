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
        public Guid ArchiveId { get; set; }

        [XmlIgnore]
        public string FileName { get; set; }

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
