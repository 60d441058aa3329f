namespace Gardalor.Config
{
    /// <summary>When a channel records to the archive.</summary>
    public enum ChannelArchiveModes
    {
        Undefined,
        Constant,
        OnMotion,
        ArchiveBySchedule,
        DetectorAndSchedule,
        Manual,
        Nothing
    }
}
