using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The server refused a request that needs a licence: no licence is in force.</summary>
    [Serializable]
    public class ServerLicenseException : Exception
    {
        public ServerLicenseException(string message)
            : base(message)
        {
        }

        protected ServerLicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
