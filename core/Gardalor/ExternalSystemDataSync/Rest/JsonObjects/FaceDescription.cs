using System;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>A person (face record) as the face module's list (GET api/faces) gives it.</summary>
    public class FaceDescription
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("external_id")]
        public string ExternalId { get; set; }

        [JsonProperty("external_sys_id")]
        public string ExternalSystemId { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("second_name")]
        public string SecondName { get; set; }

        [JsonProperty("patronymic")]
        public string Patronymic { get; set; }
    }
}
