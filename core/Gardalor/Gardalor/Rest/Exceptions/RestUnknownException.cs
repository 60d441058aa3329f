using System;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>
    /// The REST request failed for a reason of the server (no config, no server id): the message says which.
    /// </summary>
    [Serializable]
    public class RestUnknownException : Exception
    {
        public RestUnknownException(string message)
            : base(message)
        {
        }
    }
}
