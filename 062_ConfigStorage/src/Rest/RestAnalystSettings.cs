/// <summary>Whether a channel runs one of its analytics, as the channel's analytics resources give and take it.</summary>
internal class RestAnalystSettings
{
    public bool? Enabled { get; set; }
}
