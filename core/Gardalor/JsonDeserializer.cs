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

    public static string JsonSerialize(this object value)
    {
        return JsonConvert.SerializeObject(value);
    }

    public static T JsonDeserialize<T>(this string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
