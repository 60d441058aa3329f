using System;

namespace FaceRecognition.Client.Common
{
    /// <summary>The server could not carry out a face command; the message is the server's.</summary>
    internal class FaceCommandProcessingException : FaceException
    {
        public FaceCommandProcessingException(string message)
            : base(message)
        {
        }
    }
}
