using System;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>A group of the face module in full (GET api/faces-groups/{id}, and what a POST or PUT sends and gets back).</summary>
    public class DetailedGroupDescription : GroupSummaryDescription
    {
        [JsonProperty("intercept")]
        public bool Intercept { get; set; }

        /// <summary>ARGB as hexadecimal digits ("FF123456").</summary>
        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("last_sync_time_utc")]
        public DateTime LastSyncTimeUtc { get; set; }
    }
}
