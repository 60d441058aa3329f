using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>Asks the server to raise an event on the event's channel.</summary>
    [Serializable, GardalorSerializable]
    public class GenerateEventCommand : ChannelCommand
    {
        public GenerateEventCommand(CoreEvent coreEvent)
            : base(new[] { coreEvent.ChannelId })
        {
            CoreEvent = coreEvent;
        }

        public CoreEvent CoreEvent { get; set; }
    }
}
