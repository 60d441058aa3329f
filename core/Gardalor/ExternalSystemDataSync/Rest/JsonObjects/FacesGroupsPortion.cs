using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>A page of the face module's groups; TotalCount counts all that match the filter.</summary>
    public class FacesGroupsPortion
    {
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        [JsonProperty("groups")]
        public List<GroupSummaryDescription> Groups { get; set; } = new List<GroupSummaryDescription>();
    }
}
