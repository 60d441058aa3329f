namespace Gardalor.Archiving
{
    /// <summary>
    /// How a saved event field is compared with a value: equal, SQL LIKE pattern (% is any text),
    /// contains the value as text, or as numbers at least or at most the value.
    /// </summary>
    public enum ArchiveDbDataComparisonTypes
    {
        Equal,
        Like,
        Contain,
        GreaterOrEqual,
        LessOrEqual,
    }
}
