using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The credentials name a user who is blocked: the request is refused as unauthenticated.</summary>
    [Serializable]
    public class ServerUserBlockedException : ServerNotAuthentificatedException
    {
        public ServerUserBlockedException(string message)
            : base(message)
        {
        }

        protected ServerUserBlockedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
