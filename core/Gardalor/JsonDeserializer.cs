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
}
