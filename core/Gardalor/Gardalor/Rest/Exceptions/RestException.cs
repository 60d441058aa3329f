using System;
using System.Net;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>A REST request failed; the HTTP status the answer carries says how.</summary>
    [Serializable]
    public abstract class RestException : Exception
    {
        protected RestException(HttpStatusCode statusCode, string message)
            : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
