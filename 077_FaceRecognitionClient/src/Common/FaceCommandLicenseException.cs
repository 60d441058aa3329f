using System;

namespace FaceRecognition.Client.Common
{
    /// <summary>The server's face module is not loaded (no licence for it).</summary>
    internal class FaceCommandLicenseException : FaceException
    {
        public FaceCommandLicenseException(string message)
            : base(message)
        {
        }
    }
}
