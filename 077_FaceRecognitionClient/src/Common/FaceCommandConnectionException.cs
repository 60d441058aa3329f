using System;

namespace FaceRecognition.Client.Common
{
    /// <summary>The server gave no answer to a face command.</summary>
    internal class FaceCommandConnectionException : FaceException
    {
        public FaceCommandConnectionException(string message)
            : base(message)
        {
        }
    }
}
