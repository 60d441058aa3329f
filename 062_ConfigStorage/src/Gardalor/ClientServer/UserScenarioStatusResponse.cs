using System;

namespace Gardalor.ClientServer
{
    /// <summary>The answer to RunUserScenarioRequest.</summary>
    [Serializable, GardalorSerializable]
    public class UserScenarioStatusResponse
    {
        public UserScenarioStatusResponse(UserScenarioStatus status)
        {
            Status = status;
        }

        public UserScenarioStatus Status { get; }
    }
}
