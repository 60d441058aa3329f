using System;
using System.Collections.Generic;

namespace Gardalor.Archiving
{
    /// <summary>
    /// What an archive server tells of its archive: the archives it keeps.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ArchiveServerInfo
    {
        /// <summary>The name of the server in the config.</summary>
        public string ServerName { get; set; }

        public List<ArchiveTypes> AvailableArchiveTypes { get; set; } = new List<ArchiveTypes>();

        /// <summary>The archive of each channel the server keeps.</summary>
        public List<ChannelInfo> ChannelsInfo { get; set; } = new List<ChannelInfo>();
    }
}
