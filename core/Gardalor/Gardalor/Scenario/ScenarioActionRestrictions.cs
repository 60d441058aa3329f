using System;
using Gardalor.Config;

namespace Gardalor.Scenario
{
    /// <summary>When a scenario action may run.</summary>
    [Serializable]
    public class ScenarioActionRestrictions
    {
        /// <summary>The weekly times the action may run in; null for any time.</summary>
        public WeekIntervals Schedule { get; set; }
    }
}
