using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

/// <summary>
/// Parses and writes timestamps such as "2024-01-31 13:45:07.250": a space separator, milliseconds
/// and no time zone.
/// </summary>
internal class LanvizaDateTimeConverter : IsoDateTimeConverter
{
    public LanvizaDateTimeConverter()
    {
        DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
    }
}
public class LanvizaEventRecord
{
    /// <summary>
    /// The JSON field names in snake_case map to these properties; the ids are integers here but
    /// strings in LanvizaRawEvent.
    /// </summary>
    [JsonProperty("id_event")]
    public int EventId { get; set; }
    [JsonConverter(typeof(LanvizaDateTimeConverter))]
    [JsonProperty("date_time")]
    public DateTime DateTime { get; set; }
    [JsonProperty("id_object")]
    public int ObjectId { get; set; }
    [JsonProperty("name")]
    public string Name { get; set; }
    [JsonProperty("type")]
    public int Type { get; set; }
    [JsonProperty("message")]
    public string Message { get; set; }
}
