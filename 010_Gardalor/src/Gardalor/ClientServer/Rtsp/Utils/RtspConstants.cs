namespace Gardalor.ClientServer.Rtsp.Utils
{
    public static class RtspConstants
    {
        /// <summary>RTSP lines end with CR LF.</summary>
        public const string NewLine = "\r\n";
    }
}
