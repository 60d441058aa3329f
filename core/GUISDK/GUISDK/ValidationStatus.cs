namespace GUISDK
{
    /// <summary>
    /// Whether a validated value may be used.
    /// </summary>
    public enum ValidationStatus
    {
        OK,
        Error
    }
}
