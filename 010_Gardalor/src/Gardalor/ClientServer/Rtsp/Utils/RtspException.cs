namespace Gardalor.ClientServer.Rtsp.Utils
{
    /// <summary>The session's name for an RTSP request that can't be served (the same error as Exceptions.RtspException).</summary>
    public class RtspException : Exceptions.RtspException
    {
        public RtspException()
        {
        }

        public RtspException(string message)
            : base(message)
        {
        }
    }
}
