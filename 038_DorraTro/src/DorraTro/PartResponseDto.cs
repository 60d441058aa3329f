/*
 * Deserializes a response whose "rows" array becomes a typed list, alongside its integer "page",
 * "total" and "records" values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DorraTro
{
    // Пагинированный результат запроса (устройства)
    internal class PartResponseDto<T>
    {
        [JsonProperty("rows")]
        public List<T> Rows { get; set; }

        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("records")]
        public int Records { get; set; }
    }
}
