using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.IpDevices.Commands
{
    /// <summary>A command for the pan-tilt-zoom unit of a channel's camera; the channel runs it (RealTimeCameraChannel.ExecCommand).</summary>
    [Serializable, GardalorSerializable]
    public abstract class PtzCommand : ChannelCommand
    {
        protected PtzCommand()
            : base(new Guid[0])
        {
        }
    }
}
