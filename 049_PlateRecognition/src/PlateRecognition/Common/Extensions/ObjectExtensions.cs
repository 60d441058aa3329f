using System.IO;

namespace PlateRecognition.Common.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// A deep copy, made as the config stores settings (binary formatting), so private fields are kept.
        /// </summary>
        public static T CloneObject<T>(this T value) where T : class
        {
            using (var stream = new MemoryStream())
            {
                SettingsSerializer.SerializeWithBerFormattingLegacy(stream, value);
                stream.Position = 0;
                return SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<T>(stream);
            }
        }
    }
}
