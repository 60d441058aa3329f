using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Gardalor.Analysis;

/// <summary>
/// Plug-in settings as the config stores them: binary-formatted objects.
/// </summary>
public static class SettingsSerializer
{
    public static void SerializeWithBerFormattingLegacy(Stream stream, object settings)
    {
        new BinaryFormatter().Serialize(stream, settings);
    }

    /// <summary>
    /// Reads settings written by <see cref="SerializeWithBerFormattingLegacy"/>; data of another type gives null.
    /// </summary>
    public static T DeserializeWithBerFormattingAndLegacyCheck<T>(Stream stream) where T : class
    {
        return new BinaryFormatter().Deserialize(stream) as T;
    }

    /// <summary>
    /// Reads settings stored by an older version; the binder maps the old type names to today's types.
    /// </summary>
    public static object DeserializeByLegacyBer(byte[] serializedSettings, SerializationBinder binder)
    {
        using (var stream = new MemoryStream(serializedSettings))
        {
            return new BinaryFormatter { Binder = binder }.Deserialize(stream);
        }
    }

    /// <summary>
    /// An analyst's stored settings: through the analyst's <see cref="AnalystSettingsCompatibilityAttribute"/>
    /// when it has one, else read as they are.
    /// </summary>
    public static object DeserializeAnalystSettings(Type analystType, byte[] serializedSettings)
    {
        var compatibility = analystType.GetCustomAttributes(typeof(AnalystSettingsCompatibilityAttribute), true)
            .Cast<AnalystSettingsCompatibilityAttribute>().FirstOrDefault();
        if (compatibility != null)
        {
            return compatibility.Deserialize(serializedSettings);
        }

        return DeserializeByLegacyBer(serializedSettings, null);
    }
}
