using System;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>
    /// The system's edition has no REST API: it is answered 403.
    /// </summary>
    [Serializable]
    public class RestApiConfigureForbiddenException : Exception
    {
        public RestApiConfigureForbiddenException(string message)
            : base(message)
        {
        }
    }
}
