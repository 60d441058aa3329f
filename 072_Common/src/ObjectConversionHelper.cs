/*
 * Turns any value into T. An instance of T is returned unchanged, a non-empty string is
 * deserialized as JSON through the plugin's converter, and anything else yields a new T.
 */
using Gardalor;

public class ObjectConversionHelper
{
    public static T ConvertObjectToType<T>(object obj) where T: class, new()
    {
        if (obj is T objCasted)
        {
            return objCasted;
        }

        if (!(obj is string objStr) || string.IsNullOrEmpty(objStr))
        {
            return new T();
        }

        return ExternalSystemsCommonPlugin.JsonConverter.DeserializeObj<T>(objStr);
    }
}
