using Newtonsoft.Json;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The wire form of requests and answers between client and server: a request is POSTed as JSON to
    /// the server's RequestPath; the server answers with one JSON object per line (an exception object
    /// when the request failed). Each object carries its type.
    /// </summary>
    public static class RequestSerializer
    {
        public const string RequestPath = "/request";

        /// <summary>Answer header naming the configuration protocol version the server speaks.</summary>
        public const string ProtocolVersionHeader = "X-Protocol-Version";

        /// <summary>Answer header naming the server's product type.</summary>
        public const string ProductTypeHeader = "X-Product-Type";

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            Formatting = Formatting.None
        };

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, typeof(object), Settings);
        }

        public static object Deserialize(string json)
        {
            return JsonConvert.DeserializeObject(json, Settings);
        }
    }
}
