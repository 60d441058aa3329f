using System;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer
{
    /// <summary>The server refused a request because its archive files are damaged.</summary>
    [Serializable]
    public class ServerArchiveFilesCorrupted : Exception
    {
        public ServerArchiveFilesCorrupted(string message)
            : base(message)
        {
        }

        protected ServerArchiveFilesCorrupted(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
