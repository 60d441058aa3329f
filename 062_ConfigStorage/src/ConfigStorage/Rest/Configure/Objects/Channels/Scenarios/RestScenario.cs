using System.Collections.Generic;

namespace ConfigStorage.Rest.Configure.Objects.Channels.Scenarios
{
    /// <summary>What a channel does on one kind of its events, as /configure/channels/{id}/scenarios gives and takes it.</summary>
    internal class RestScenario
    {
        public RestScenarioEventType EventType { get; set; }

        public List<RestScenarioAction> Actions { get; set; }
    }
}
