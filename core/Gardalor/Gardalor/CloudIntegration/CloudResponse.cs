using System.Net;

namespace Gardalor.CloudIntegration
{
    /// <summary>The cloud service's answer with its body read as T (default when the status is not OK).</summary>
    public class CloudResponse<T> : CloudRawResponse
    {
        public CloudResponse(HttpStatusCode statusCode, string body, T data)
            : base(statusCode, body)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
