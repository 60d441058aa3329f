using System;

namespace Gardalor.RealTimeFrameProviding.EventInitiators
{
    /// <summary>An event a user caused by running one of a channel's user scenarios.</summary>
    [Serializable, GardalorSerializable]
    public class UserScenarioEventInitiator : EventInitiator
    {
        public UserScenarioEventInitiator(Guid channelId, Guid userId, string scenarioName, string userLogin, string userDomain)
        {
            ChannelId = channelId;
            UserId = userId;
            ScenarioName = scenarioName;
            UserLogin = userLogin;
            UserDomain = userDomain;
        }

        public Guid ChannelId { get; }

        public Guid UserId { get; }

        public string ScenarioName { get; }

        public string UserLogin { get; }

        public string UserDomain { get; }
    }
}
