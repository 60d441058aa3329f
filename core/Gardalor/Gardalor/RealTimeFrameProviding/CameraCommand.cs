using System;
using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A command for the camera device itself (PTZ, outputs...), sent to the device directly.</summary>
    [Serializable, GardalorSerializable]
    public abstract class CameraCommand : ChannelCommand
    {
        protected CameraCommand(IEnumerable<Guid> channelIds)
            : base(channelIds)
        {
        }
    }
}
