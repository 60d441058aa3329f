using Gardalor.ClientServer;

namespace AbandonedObject.Client
{
    /// <summary>The client's link to its server, as the overlays ask for it.</summary>
    internal static class McBrirarelHelper
    {
        /// <summary>The client's last request reached the server.</summary>
        public static bool IsConnected()
        {
            return ArchiveConnection.IsServerReached;
        }
    }
}
