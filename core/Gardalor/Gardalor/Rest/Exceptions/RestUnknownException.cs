using System;
using System.Net;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>The REST request failed for a reason of the server's.</summary>
    [Serializable]
    public class RestUnknownException : RestException
    {
        public RestUnknownException(string message)
            : base(HttpStatusCode.InternalServerError, message)
        {
        }
    }
}
