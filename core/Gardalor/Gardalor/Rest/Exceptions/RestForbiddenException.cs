using System;
using System.Net;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>The user may not use the REST configuration.</summary>
    [Serializable]
    public class RestForbiddenException : RestException
    {
        public RestForbiddenException()
            : base(HttpStatusCode.Forbidden, "Forbidden")
        {
        }

        public RestForbiddenException(string message)
            : base(HttpStatusCode.Forbidden, message)
        {
        }
    }
}
