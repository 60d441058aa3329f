/*
 * Search filter that the loader serializes as-is into the JSON body of the episode search POST;
 * nothing on the client side checks its values.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class ArchiveEpisodeLoadParameters
    {
        public DateTime MinStartTimeUtc { get; set; }
        public DateTime MaxStartTimeUtc { get; set; }
        public List<Guid> UserIds { get; set; }
        public string Comment { get; set; }
        public List<Guid> CameraIds { get; set; }
        public SortOrder StartTimeUtcSortOrder { get; set; }
        public int Limit { get; set; }
        public int Offset { get; set; }
    }
}
