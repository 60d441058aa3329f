using Gardalor;

public class ObjectConverter
{
    /// <summary>
    /// Passes through a value that is already T0; an empty or non-string value gives a default T0
    /// instead of null; any other string is parsed as JSON.
    /// </summary>
    public static T0 CastOrDeserialize<T0>(object value) where T0 : class, new()
    {
        T0 typedValue = value as T0;
        if (typedValue != null) return typedValue;
        string json = value as string;
        if (string.IsNullOrEmpty(json)) return new T0();
        T0 result = LanvizaPlugin.JsonConverter.DeserializeObj<T0>(json);
        return result;
    }
}
