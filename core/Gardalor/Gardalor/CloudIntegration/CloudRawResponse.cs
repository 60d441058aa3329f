using System.Net;

namespace Gardalor.CloudIntegration
{
    /// <summary>The cloud service's answer as it came: status code and body.</summary>
    public class CloudRawResponse : ICloudResponse
    {
        private readonly HttpStatusCode _statusCode;

        public CloudRawResponse(HttpStatusCode statusCode, string body)
        {
            _statusCode = statusCode;
            Body = body;
        }

        public string Body { get; }

        public HttpStatusCode GetStatusCode()
        {
            return _statusCode;
        }
    }
}
