using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>No desktop client with the command's monitor is connected to the system.</summary>
    [Serializable]
    public class ClientNotFoundExecuteException : GardalorException
    {
        public ClientNotFoundExecuteException(string message)
            : base(message)
        {
        }

        protected ClientNotFoundExecuteException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
