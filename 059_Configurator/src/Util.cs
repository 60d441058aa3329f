using System.IO;

namespace Configurator
{
    /// <summary>Plug-in settings objects to and from the bytes the config stores them as (see SettingsSerializer).</summary>
    internal static class Util
    {
        public static byte[] Serialize(object settings)
        {
            using (var stream = new MemoryStream())
            {
                SettingsSerializer.SerializeWithBerFormattingLegacy(stream, settings);
                return stream.ToArray();
            }
        }

        /// <summary>A channel's settings of a plug-in.</summary>
        public static object DeSerialize(byte[] serializedSettings)
        {
            using (var stream = new MemoryStream(serializedSettings))
            {
                return SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<object>(stream);
            }
        }

        /// <summary>A plug-in's general settings (for all channels); they are stored the same way.</summary>
        public static object DeSerializeGeneral(byte[] serializedSettings)
        {
            return DeSerialize(serializedSettings);
        }
    }
}
