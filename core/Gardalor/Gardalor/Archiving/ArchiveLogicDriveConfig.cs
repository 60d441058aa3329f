using System;
using System.Xml.Serialization;
using Gardalor.Util;

namespace Gardalor.Archiving
{
    /// <summary>
    /// The file an archive keeps in its folder on each drive (ArchiveLogicDrive.xml): which archive
    /// the drive belongs to, the drive's own id, its ring, its folder and how it stores its index.
    /// </summary>
    public class ArchiveLogicDriveConfig
    {
        public ArchiveLogicDriveConfig()
        {
        }

        public ArchiveLogicDriveConfig(string fileName)
        {
            FileName = fileName;
        }

        public ArchiveLogicDriveConfig(string fileName, Guid archiveLogicDriveId, Guid ringId, string archiveBaseDirectory)
        {
            FileName = fileName;
            ArchiveLogicDriveId = archiveLogicDriveId;
            RingId = ringId;
            ArchiveBaseDirectory = archiveBaseDirectory;
        }

        [XmlIgnore]
        public string FileName { get; set; }

        public Guid ArchiveId { get; set; }

        public Guid ArchiveLogicDriveId { get; set; }

        public bool IsTemporalArchive { get; set; }

        public Guid RingId { get; set; }

        public string ArchiveBaseDirectory { get; set; }

        public bool IsUseFirebird { get; set; }

        /// <summary>The id of the drive's current database, written into each new archive file's header.</summary>
        public Guid CurId { get; set; }

        /// <summary>Reads the file at path (null when missing or damaged); it is saved later under fileName.</summary>
        public static ArchiveLogicDriveConfig Deserialize(string path, string fileName)
        {
            ArchiveLogicDriveConfig config = XmlConfigFile.Read<ArchiveLogicDriveConfig>(path);
            if (config != null)
            {
                config.FileName = fileName;
            }
            return config;
        }

        public void Serialize()
        {
            XmlConfigFile.Write(this, FileName);
        }
    }
}
