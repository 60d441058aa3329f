using System;
using System.Collections.Generic;

namespace Gardalor.Scenario
{
    /// <summary>A scenario of a channel that a user starts by hand (from the client), optionally after confirming.</summary>
    [Serializable]
    public class UserScenario
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>The client asks the user to confirm before running it.</summary>
        public bool NeedConfirmation { get; set; }

        public List<ScenarioAction> ScenarioActions { get; set; } = new List<ScenarioAction>();
    }
}
