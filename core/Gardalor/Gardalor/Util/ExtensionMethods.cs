using Newtonsoft.Json;

namespace Gardalor.Util
{
    public static class ExtensionMethods
    {
        /// <summary>The object as JSON.</summary>
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
