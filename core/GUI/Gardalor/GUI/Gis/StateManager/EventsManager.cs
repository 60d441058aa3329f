using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI.Gis.StateManager
{
    /// <summary>The live events of the channels a map shows.</summary>
    public class EventsManager
    {
        public EventsManager(IRtChannelsProvider rtChannelsProvider, CommonConfigHolder configHolder)
        {
            RtChannelsProvider = rtChannelsProvider;
            ConfigHolder = configHolder;
        }

        public IRtChannelsProvider RtChannelsProvider { get; }

        public CommonConfigHolder ConfigHolder { get; }
    }
}
