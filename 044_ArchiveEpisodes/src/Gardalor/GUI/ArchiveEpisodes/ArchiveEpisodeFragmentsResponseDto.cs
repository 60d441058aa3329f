/*
 * Deserialized from the fragment search response; the loader returns its EpisodeFragments list.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodeFragmentsResponseDto
    {
        public List<ArchiveEpisodeFragment> EpisodeFragments { get; set; }
    }
}
