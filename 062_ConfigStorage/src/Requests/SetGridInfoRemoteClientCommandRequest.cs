using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>Sets the grid of a monitor of a desktop client.</summary>
    [Serializable, GardalorSerializable]
    public class SetGridInfoRemoteClientCommandRequest : ServerRequest
    {
        public SetGridInfoRemoteClientCommandRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid monitorId, GridInfo gridInfo)
            : base(serverUrls, authInfo)
        {
            MonitorId = monitorId;
            GridInfo = gridInfo;
        }

        public Guid MonitorId { get; }

        public GridInfo GridInfo { get; }
    }
}
