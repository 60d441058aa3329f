using System;

namespace Gardalor.Scenario
{
    /// <summary>A condition on one field of the event (by its number in the event's description) and a value.</summary>
    [Serializable]
    public class ScenarioCondition
    {
        /// <summary>The number of the event field (a key of EventDescription.FieldsDescription); -1 while none is chosen.</summary>
        public int FieldOrderNum { get; set; } = -1;

        public ScenarioConditionComparison Comparison { get; set; }

        public object Value { get; set; }

        /// <summary>A field and a value are chosen.</summary>
        public bool IsConfigured => FieldOrderNum >= 0 && Value != null;
    }
}
