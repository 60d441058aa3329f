using System;
using System.Collections.Generic;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Switches manual recording of channels on or off.</summary>
    [Serializable, GardalorSerializable]
    public class SwitchManualRecCommand : ChannelCommand
    {
        public SwitchManualRecCommand(IEnumerable<Guid> channelIds, bool switchOn)
            : base(channelIds)
        {
            SwitchOn = switchOn;
        }

        public bool SwitchOn { get; set; }
    }
}
