using System;
using System.Collections.Generic;

namespace ConfigStorage.Rest.Configure.Objects.Channels.Scenarios
{
    /// <summary>One action of a scenario: its kind, the channels it runs on and the e-mail it sends.</summary>
    internal class RestScenarioAction
    {
        public RestScenarioActionType ActionType { get; set; }

        /// <summary>The channels the action runs on; none means the scenario's own channel.</summary>
        public List<Guid> ChannelIds { get; set; }

        /// <summary>Sending an e-mail: the address it goes to.</summary>
        public string EmailAddressTo { get; set; }

        /// <summary>Sending an e-mail: its text.</summary>
        public string EmailMessage { get; set; }
    }
}
