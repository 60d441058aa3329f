using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The server refused a request that needs its configuration: it has none yet.</summary>
    [Serializable]
    public class ServerNotConfiguredException : Exception
    {
        public ServerNotConfiguredException(string message)
            : base(message)
        {
        }

        protected ServerNotConfiguredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
