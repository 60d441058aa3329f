/*
 * Holds the ids that the loader copies into a DeleteEpisodesRequestDto for deletion.
 */
#region

using System.Collections.Generic;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    public class ArchiveEpisodesDeletedParameters
    {
        public List<long> Ids { get; set; }
    }
}
