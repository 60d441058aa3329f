using Newtonsoft.Json;

namespace Gardalor.Util
{
    public static class ObjectConverter
    {
        /// <summary>A deep copy of the value as T, made through its JSON (types kept).</summary>
        public static T ConvertDrives<T>(object value)
        {
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, settings), settings);
        }
    }
}
