using System;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>A group as the face module's group list (GET api/faces-groups) gives it.</summary>
    public class GroupSummaryDescription
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("group_name")]
        public string Name { get; set; }

        [JsonProperty("external_id")]
        public string ExternalId { get; set; }

        [JsonProperty("external_sys_id")]
        public string ExternalSystemId { get; set; }
    }
}
