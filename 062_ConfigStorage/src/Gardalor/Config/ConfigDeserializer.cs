using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Gardalor.Config
{
    /// <summary>
    /// The stored form of the config storage's objects (configs, the video wall config, the storage's
    /// status and address): JSON that names the types of the values it holds where a base type is declared.
    /// </summary>
    public static class ConfigDeserializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented
        };

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public static T DeserializeFromStream<T>(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd(), Settings);
            }
        }
    }
}
