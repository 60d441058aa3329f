using System;
using Gardalor.ClientServer;

namespace Gardalor.ServerUpdate.Requests
{
    /// <summary>Makes a server install the update package it holds.</summary>
    [Serializable, GardalorSerializable]
    public class RunServerUpdateRequest : CommandRequest
    {
        public RunServerUpdateRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
