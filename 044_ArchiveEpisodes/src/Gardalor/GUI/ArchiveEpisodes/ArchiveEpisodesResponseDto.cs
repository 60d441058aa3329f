/*
 * Shape of the GraphQL data object; the loader returns its Episodes list directly.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodesResponseDto
    {
        public List<ArchiveEpisode> Episodes { get; set; }
    }
}
