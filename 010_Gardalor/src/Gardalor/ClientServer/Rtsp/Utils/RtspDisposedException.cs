namespace Gardalor.ClientServer.Rtsp.Utils
{
    /// <summary>The session's name for a use after dispose (the same error as Exceptions.RtspDisposedException).</summary>
    public class RtspDisposedException : Exceptions.RtspDisposedException
    {
        public RtspDisposedException(string message)
            : base(message)
        {
        }
    }
}
