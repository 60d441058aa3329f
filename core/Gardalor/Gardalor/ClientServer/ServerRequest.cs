using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request a server answers with objects (see ClientServerExchange.ReceiveObj).
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class ServerRequest : Request
    {
        protected ServerRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
