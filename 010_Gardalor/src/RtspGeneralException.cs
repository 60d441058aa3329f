using Gardalor.ClientServer.Rtsp.Exceptions;

/// <summary>
/// General RTSP exception with a message.
/// </summary>
public class RtspGeneralException : RtspException
{
    public RtspGeneralException(string message) : base(message)
    {
    }
}
