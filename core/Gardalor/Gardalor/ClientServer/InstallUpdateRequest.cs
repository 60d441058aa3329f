using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// One packet of an update package sent to a server: its bytes and where they start in the
    /// package. The last packet makes the server unpack the package and start the updater.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class InstallUpdateRequest : Request
    {
        public InstallUpdateRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }

        public byte[] Bytes { get; set; }

        public long BytesOffset { get; set; }

        public bool IsFirstPacket { get; set; }

        public bool IsLastPacket { get; set; }
    }
}
