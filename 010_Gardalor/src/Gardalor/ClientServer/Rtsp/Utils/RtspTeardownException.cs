namespace Gardalor.ClientServer.Rtsp.Utils
{
    /// <summary>The session's name for the end of a session after TEARDOWN (Exceptions.RtspTeardownException).</summary>
    public class RtspTeardownException : Exceptions.RtspTeardownException
    {
    }
}
