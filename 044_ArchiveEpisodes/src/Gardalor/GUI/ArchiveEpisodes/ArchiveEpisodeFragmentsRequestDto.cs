/*
 * JSON body for the fragment search: the episode id plus the time window to look in.
 */
#region

using System;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodeFragmentsRequestDto
    {
        public long EpisodeId { get; set; }
        public DateTime FromTimeUtc { get; set; }
        public DateTime ToTimeUtc { get; set; }
    }
}
