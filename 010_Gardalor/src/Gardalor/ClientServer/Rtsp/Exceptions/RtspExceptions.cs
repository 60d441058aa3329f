using System;

namespace Gardalor.ClientServer.Rtsp.Exceptions
{
    /// <summary>
    /// Exception that is thrown by Rtsp client processing
    /// if some kind of bad request is occured.
    /// </summary>
    public class RtspBadRequestException : RtspException
    {
        public RtspBadRequestException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Exception that occured when Huffmen coeffs doesn't contains in request.
    /// </summary>
    public class RtspHuffmanCoeffsException : Exception
    {
        public RtspHuffmanCoeffsException()
        {
        }

        public RtspHuffmanCoeffsException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Exception that is thrown when RTSP authorizatin failed.
    /// </summary>
    public class RtspAuthorizationException : RtspException
    {
        public RtspAuthorizationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Exception that occured when thread loop was
    /// interrupted by disposing thread.
    /// </summary>
    public class RtspDisposedException : RtspException
    {
        public RtspDisposedException()
        {
        }

        public RtspDisposedException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Exception that occured when client do TEARDOWN request.
    /// </summary>
    public class RtspTeardownException : RtspException
    {
        public RtspTeardownException() : base()
        {
        }
    }

    /// <summary>
    /// Timeout reading and parsingexceptions for Rtsp session.
    /// </summary>
    public class RtspTimeoutException : RtspException
    {
        public RtspTimeoutException()
        {
        }

        public RtspTimeoutException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// General exception for RTSP.
    /// </summary>
    public class RtspException : Exception
    {
        public RtspException()
        {
        }

        public RtspException(string message) : base(message)
        {
        }
    }
}
