using System.IO;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The platform's HTTP helpers the server's web handlers use.
    /// </summary>
    public class PlatformServices
    {
        public ResponseOutputStream CreateResponseOutputStream(Stream output, int writeTimeoutSeconds, int maxBytesPerSecond)
        {
            return new ResponseOutputStream(output, writeTimeoutSeconds, maxBytesPerSecond);
        }
    }
}
