using Newtonsoft.Json;

/// <summary>
/// JSON of the program's objects.
/// </summary>
public static class JsonDeserializer
{
    public static string ToJson(object value)
    {
        return JsonConvert.SerializeObject(value);
    }

    public static string Serialize(object value)
    {
        return JsonConvert.SerializeObject(value);
    }

    public static T Deserialize<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    /// <summary>The value as JSON, indented when asked.</summary>
    public static string Serialize(object value, bool indented)
    {
        return JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None);
    }

    public static string JsonSerialize(this object value)
    {
        return JsonConvert.SerializeObject(value);
    }

    public static T JsonDeserialize<T>(this string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
