namespace Gardalor.Scenario
{
    /// <summary>How a condition compares the event field (left) with its value (right).</summary>
    public enum ScenarioConditionComparison
    {
        Equal,
        NotEqual,
        Smaller,
        SmallerOrEqual,
        Bigger,
        BiggerOrEqual,
        Like
    }
}
