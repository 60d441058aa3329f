using System;
using System.Net;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>The system's edition forbids the REST configuration.</summary>
    [Serializable]
    public class RestApiConfigureForbiddenException : RestException
    {
        public RestApiConfigureForbiddenException(string message)
            : base(HttpStatusCode.Forbidden, message)
        {
        }
    }
}
