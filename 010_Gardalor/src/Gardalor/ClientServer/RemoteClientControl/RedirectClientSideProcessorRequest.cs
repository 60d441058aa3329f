/*
 * A serializable request that carries an IClientSideProcessor along with server URLs and auth
 * info. It passes Guid.Empty to the base class as its object id. The processor field is marked
 * OptionalField, so data serialized without it still deserializes, leaving the field null.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using System.Runtime.Serialization;

namespace Gardalor.ClientServer.RemoteClientControl
{
    [GardalorSerializable]
    [Serializable]
    public class RedirectClientSideProcessorRequest : SingleObjectRequest
    {
        [OptionalField]
        private readonly IClientSideProcessor _clientSideProcessor;

        public IClientSideProcessor ClientSideProcessor { get { return _clientSideProcessor; } }

        public RedirectClientSideProcessorRequest(ServerUrls serverUrls, AuthInfo authInfo, IClientSideProcessor commandProcessor)
            : base(serverUrls, Guid.Empty, authInfo)
        {
            _clientSideProcessor = commandProcessor;
        }
    }
}
