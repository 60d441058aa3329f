/// <summary>
/// Holds shared string literals: JSON field keys, the JSON and XML media type strings, and the Web
/// connection kind name.
/// </summary>
internal static class JsonFieldNames {
    public const string ChannelsKey = "channels";
    public const string StatusKey = "status";
    public const string ConfigKey = "config";
    public const string DescriptionKey = "description";
}

internal static class ContentTypes {
    public const string Json = "application/json";
    public const string Xml = "application/xml";
}

internal static class ConnectionKinds {
    public const string Web = "Web";
}
