using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Lifts the block from a server; the server restarts afterwards.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class UnblockServerRequest : Request
    {
        public UnblockServerRequest(ServerUrls serverUrls)
            : base(serverUrls, null)
        {
        }
    }
}
