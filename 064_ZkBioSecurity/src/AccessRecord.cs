using Newtonsoft.Json;

/// <summary>
/// An object of the ZKBio Security server's lists (a device, a door or a reader): its id and name
/// as the server sends them, shown in the settings' object tree and matched by name in the event filter.
/// </summary>
public class AccessRecord
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    public string GetId() => Id;

    public string GetName() => Name;
}
