using System;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>
    /// The user may not use the REST resource: it is answered 403.
    /// </summary>
    [Serializable]
    public class RestForbiddenException : Exception
    {
        public RestForbiddenException()
        {
        }

        public RestForbiddenException(string message)
            : base(message)
        {
        }
    }
}
