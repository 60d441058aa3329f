/*
 * One time span inside an episode, which the intervals provider turns into a video fragment.
 */
#region

using System;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodeFragment
    {
        public DateTime FromTimeUtc { get; set; }
        public DateTime ToTimeUtc { get; set; }
    }
}
