namespace Gardalor.Archiving.InteractiveSearch
{
    /// <summary>Whether a found object must match all the search patterns or one of them.</summary>
    public enum SearchPatternCondition
    {
        AND,
        OR,
    }
}
