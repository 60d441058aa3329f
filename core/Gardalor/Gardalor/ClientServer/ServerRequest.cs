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

        /// <summary>The server's local URL.</summary>
        public string ServerUrl
        {
            get { return ServerUrls == null ? null : ServerUrls.LocalUrl; }
        }
    }
}
