using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer
{
    /// <summary>Runs one of a channel's user scenarios (answer: UserScenarioStatusResponse).</summary>
    [Serializable, GardalorSerializable]
    public class RunUserScenarioRequest : ServerRequest
    {
        public RunUserScenarioRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid channelId, Guid scenarioId)
            : base(serverUrls, authInfo)
        {
            ChannelId = channelId;
            ScenarioId = scenarioId;
        }

        public Guid ChannelId { get; }

        public Guid ScenarioId { get; }
    }
}
