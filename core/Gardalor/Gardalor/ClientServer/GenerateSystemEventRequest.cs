using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server to raise a system event.</summary>
    [Serializable, GardalorSerializable]
    public class GenerateSystemEventRequest : Request
    {
        public GenerateSystemEventRequest(ServerUrls serverUrls, CoreEvent coreEvent, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            CoreEvent = coreEvent;
        }

        public CoreEvent CoreEvent { get; set; }
    }
}
