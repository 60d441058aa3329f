using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Gardalor
{
    /// <summary>
    /// Writes objects to files the program exchanges (such as a channels tree, *.ChConf) and reads them
    /// back: JSON text in UTF-8 that names the types of objects held under an interface or base type.
    /// </summary>
    public static class WideFormatter
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Formatting = Formatting.Indented
        };

        public static void Serialize<T>(Stream stream, T obj)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(JsonConvert.SerializeObject(obj, typeof(T), Settings));
            stream.Write(bytes, 0, bytes.Length);
        }

        public static T Deserialize<T>(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd(), Settings);
            }
        }
    }
}
