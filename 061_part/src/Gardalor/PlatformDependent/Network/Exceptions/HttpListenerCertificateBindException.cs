using System;

namespace Gardalor.PlatformDependent.Network.Exceptions
{
    /// <summary>The certificate could not be bound to the HTTPS port.</summary>
    public class HttpListenerCertificateBindException : Exception
    {
        public HttpListenerCertificateBindException()
        {
        }

        public HttpListenerCertificateBindException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
