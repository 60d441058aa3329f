using System;
using System.Collections.Generic;
using Gardalor.Action_;

namespace Gardalor.Scenario
{
    /// <summary>
    /// One step of a channel's scenario: the action run when the event comes and its conditions hold,
    /// the channels it runs on and how often it may repeat.
    /// </summary>
    [Serializable]
    public class ScenarioAction
    {
        public IAction Action { get; set; }

        /// <summary>Conditions on the event's fields; the action runs only when all hold.</summary>
        public List<ScenarioCondition> Conditions { get; set; } = new List<ScenarioCondition>();

        /// <summary>The channel whose scenario the action belongs to.</summary>
        public Guid OwnerChannelId { get; set; }

        /// <summary>The channels the action runs on (unless UseBroadcast).</summary>
        public List<Guid> ChannelIdList { get; set; } = new List<Guid>();

        /// <summary>The action runs on every channel.</summary>
        public bool UseBroadcast { get; set; }

        /// <summary>The least time between two runs of the action, in milliseconds.</summary>
        public int RepeatIntervalMs { get; set; }

        public ScenarioActionRestrictions Restrictions { get; set; } = new ScenarioActionRestrictions();
    }
}
