using Gardalor;

public class ObjectConverter
{
    /// <summary>
    /// Passes through a value that is already T; an empty or non-string value gives a default T
    /// instead of null; any other string is parsed as JSON.
    /// </summary>
    public static T CastOrDeserialize<T>(object value) where T : class, new()
    {
        T typedValue = value as T;
        if (typedValue != null) return typedValue;
        string json = value as string;
        if (string.IsNullOrEmpty(json)) return new T();
        return LanvizaPlugin.JsonConverter.DeserializeObj<T>(json);
    }
}
