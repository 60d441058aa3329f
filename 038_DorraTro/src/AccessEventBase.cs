using System;
using Newtonsoft.Json;

/// <summary>
/// What every DorraTro event row has for the receiver: its id (the duplicate key across polls) and
/// the time it happened, in UTC.
/// </summary>
public abstract class AccessEventBase : IEventDto
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonIgnore]
    public DateTime OccurredAtUtc => GetTimeLabelUtc();

    public abstract DateTime GetTimeLabelUtc();
}
