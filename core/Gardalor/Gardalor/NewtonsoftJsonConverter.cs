using Newtonsoft.Json;

namespace Gardalor
{
    /// <summary>
    /// <see cref="IJsonConverter"/> over Newtonsoft.Json with its default settings.
    /// </summary>
    public sealed class NewtonsoftJsonConverter : IJsonConverter
    {
        public string SerializeObj(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T DeserializeObj<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
