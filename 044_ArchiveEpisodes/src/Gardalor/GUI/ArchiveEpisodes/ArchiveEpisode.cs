/*
 * Episode record returned by the archive server and deserialized from JSON by
 * ArchiveEpisodeLoader.
 */
#region

using System;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisode
    {
        /// <summary>
        /// Stays 0 in the default instance the loader returns on failure, and callers read that as
        /// not found.
        /// </summary>
        public long Id { get; set; }
        public DateTime CreationTimeUtc { get; set; }
        public DateTime StartTimeUtc { get; set; }
        public DateTime EndTimeUtc { get; set; }
        public Guid CameraId { get; set; }
        public Guid UserId { get; set; }
        public Guid ServerId { get; set; }
        public string Comment { get; set; }
        public FragmentStatus Status { get; set; }
        public string Size { get; set; }
    }
}
