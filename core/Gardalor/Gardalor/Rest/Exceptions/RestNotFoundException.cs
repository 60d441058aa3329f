using System;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>
    /// The REST resource or method asked for does not exist: it is answered 404.
    /// </summary>
    [Serializable]
    public class RestNotFoundException : Exception
    {
        public RestNotFoundException()
        {
        }

        public RestNotFoundException(string message)
            : base(message)
        {
        }
    }
}
