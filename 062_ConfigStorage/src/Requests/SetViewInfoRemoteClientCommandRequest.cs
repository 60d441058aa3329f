using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>Shows a view on a monitor of a desktop client.</summary>
    [Serializable, GardalorSerializable]
    public class SetViewInfoRemoteClientCommandRequest : ServerRequest
    {
        public SetViewInfoRemoteClientCommandRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid monitorId, ViewInfo viewInfo)
            : base(serverUrls, authInfo)
        {
            MonitorId = monitorId;
            ViewInfo = viewInfo;
        }

        public Guid MonitorId { get; }

        public ViewInfo ViewInfo { get; }
    }
}
