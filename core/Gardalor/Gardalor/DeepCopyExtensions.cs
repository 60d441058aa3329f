using Newtonsoft.Json;

namespace Gardalor
{
    public static class DeepCopyExtensions
    {
        /// <summary>A copy that shares nothing with the source; a source of a type derived from T stays of its type.</summary>
        public static T DeepCopy<T>(this T source)
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, typeof(T), settings), settings);
        }
    }
}
