using System.Collections.Generic;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Scenario
{
    /// <summary>The comparisons a condition on an event field may use, by the field's type.</summary>
    public class ScenarioConditionComparisonProvider
    {
        public List<ScenarioConditionComparison> GetAvailableComparisonsForCondition(EventFieldDescription fieldDescription)
        {
            if (fieldDescription.OnlyExactEqualityComparer)
            {
                return new List<ScenarioConditionComparison> { ScenarioConditionComparison.Equal };
            }

            switch (fieldDescription.Type)
            {
                case ArchiveDbDataType.String:
                case ArchiveDbDataType.wch:
                    return new List<ScenarioConditionComparison>
                    {
                        ScenarioConditionComparison.Equal, ScenarioConditionComparison.NotEqual, ScenarioConditionComparison.Like
                    };
                case ArchiveDbDataType.Int:
                case ArchiveDbDataType.Long:
                case ArchiveDbDataType.Double:
                case ArchiveDbDataType.DateTime:
                    return new List<ScenarioConditionComparison>
                    {
                        ScenarioConditionComparison.Smaller, ScenarioConditionComparison.SmallerOrEqual, ScenarioConditionComparison.Equal,
                        ScenarioConditionComparison.BiggerOrEqual, ScenarioConditionComparison.Bigger, ScenarioConditionComparison.NotEqual
                    };
                default:
                    return new List<ScenarioConditionComparison> { ScenarioConditionComparison.Equal, ScenarioConditionComparison.NotEqual };
            }
        }
    }
}
