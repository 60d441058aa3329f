using System;
using System.Net;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>The REST resource the path names does not exist.</summary>
    [Serializable]
    public class RestNotFoundException : RestException
    {
        public RestNotFoundException()
            : base(HttpStatusCode.NotFound, "Not found")
        {
        }

        public RestNotFoundException(string message)
            : base(HttpStatusCode.NotFound, message)
        {
        }
    }
}
