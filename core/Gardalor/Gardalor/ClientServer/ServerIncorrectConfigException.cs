using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The server refused a request because its configuration is not correct.</summary>
    [Serializable]
    public class ServerIncorrectConfigException : Exception
    {
        public ServerIncorrectConfigException(string message)
            : base(message)
        {
        }

        protected ServerIncorrectConfigException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
