using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>A page of the face module's persons; TotalCount counts all that match the filter.</summary>
    public class FacesPortion
    {
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        [JsonProperty("faces")]
        public List<FaceDescription> Faces { get; set; } = new List<FaceDescription>();
    }
}
