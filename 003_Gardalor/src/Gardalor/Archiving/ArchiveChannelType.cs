namespace Gardalor.Archiving
{
    /// <summary>Which archive of a channel a recording belongs to.</summary>
    public enum ArchiveChannelType
    {
        Main,
        Reserve,
        SdCard,
        Duplicate,
        Other,
    }
}
