using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>A person of the face module in full (GET api/faces/{id}, and what a POST or PUT sends and gets back).</summary>
    public class DetailedFaceDescription : FaceDescription
    {
        [JsonProperty("additional_info")]
        public string AdditionalInfo { get; set; }

        [JsonProperty("groups")]
        public List<Guid> Groups { get; set; } = new List<Guid>();

        /// <summary>The face photos, each an image file as Base64.</summary>
        [JsonProperty("photos")]
        public List<string> Photos { get; set; } = new List<string>();

        [JsonProperty("last_sync_time_utc")]
        public DateTime LastSyncTimeUtc { get; set; }
    }
}
