using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server's config storage for the config of the request's user.</summary>
    [Serializable, GardalorSerializable]
    public class CommonConfigRequest : Request
    {
        public CommonConfigRequest(ServerUrls serverUrls, ClientsConfigPriority clientsConfigPriority, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ClientsConfigPriority = clientsConfigPriority;
        }

        public ClientsConfigPriority ClientsConfigPriority { get; set; }

        /// <summary>The address the client used to reach the server.</summary>
        public string ServerUrl
        {
            get { return ServerUrls.LocalUrl; }
        }
    }
}
