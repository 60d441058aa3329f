using System;

namespace FaceRecognition.Client.Common
{
    /// <summary>A face database or face report operation failed.</summary>
    internal class FaceException : ApplicationException
    {
        public FaceException(string message)
            : base(message)
        {
        }
    }
}
