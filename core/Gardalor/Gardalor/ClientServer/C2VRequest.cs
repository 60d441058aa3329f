using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Asks a server for the licence request (C2V text) of one of its keys, or of the server's host when
    /// KeyId is null.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class C2VRequest : ServerRequest
    {
        public C2VRequest(ServerUrls serverUrls, ulong? keyId)
            : base(serverUrls, AuthInfo.GetCurrent())
        {
            KeyId = keyId;
        }

        public ulong? KeyId { get; set; }
    }
}
