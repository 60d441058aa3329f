/*
 * Body of the retry-upload PATCH request; Ids is nullable under the enabled nullable context.
 */
using System;
using System.Collections.Generic;

#nullable enable

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodesRetryUploadRequestDto
    {
        public List<long>? Ids { get; set; }

    }
}
