using System;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>A desktop client's answer to a command: the monitor it ran on and what it answered.</summary>
    [Serializable, GardalorSerializable]
    public class RemoteClientCommandResult
    {
        public Guid MonitorId { get; set; }

        public object Result { get; set; }
    }
}
