using System.Net;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// One raw HTTP request and its response.
    /// </summary>
    public class RawRequestContext
    {
        public RawRequestContext(HttpListenerContext context)
        {
            Request = new RawHttpRequest(context.Request);
            Response = new RawHttpResponse(context.Response);
        }

        public RawHttpRequest Request { get; }

        public RawHttpResponse Response { get; }

        public RawHttpRequest GetRequest()
        {
            return Request;
        }

        public RawHttpRequest _GetRequest()
        {
            return Request;
        }

        public RawHttpResponse GetResponse()
        {
            return Response;
        }

        public RawHttpResponse _GetResponse()
        {
            return Response;
        }
    }
}
