using System.Collections.Generic;
using Newtonsoft.Json;

namespace MessengerBotIntegration.SmartAssistant.Types.RestTypes
{
    /// <summary>A person of the face module as GET api/faces/{id} gives it.</summary>
    public class DetailedPersonDescription
    {
        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("second_name")]
        public string SecondName { get; set; }

        [JsonProperty("patronymic")]
        public string Patronymic { get; set; }

        [JsonProperty("groups")]
        public IEnumerable<GroupId> Groups { get; set; }
    }
}
