namespace Gardalor.Archiving
{
    /// <summary>
    /// How a saved event field is compared with a value: equal, SQL LIKE pattern (% is any text),
    /// or contains the value as text.
    /// </summary>
    public enum ArchiveDbDataComparisonTypes
    {
        Equal,
        Like,
        Contain,
    }
}
