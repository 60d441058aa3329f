using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>Shows a message on a monitor of a desktop client.</summary>
    [Serializable, GardalorSerializable]
    public class SetMessageOnMonitorRequest : ServerRequest
    {
        public SetMessageOnMonitorRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid monitorId, string message)
            : base(serverUrls, authInfo)
        {
            MonitorId = monitorId;
            Message = message;
        }

        public Guid MonitorId { get; }

        public string Message { get; }
    }
}
