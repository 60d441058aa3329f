/*
 * Storage space figures and a low-space flag; a failed request leaves them at zero and false.
 */
#region

using System;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodesStorageStatus
    {
        public long TotalSpaceForArchiveMb { get; set; }
        public long FreeSpaceForArchiveMb { get; set; }
        public bool IsLowFreeStorageSpace { get; set; }
    }
}
