using Newtonsoft.Json;

namespace Gardalor.Extensions
{
    /// <summary>Copies of config objects.</summary>
    public static class ObjectExtensions
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        /// <summary>A copy that shares nothing with the original.</summary>
        public static T DeepClone<T>(this T value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, typeof(T), Settings), Settings);
        }
    }
}
