namespace Gardalor.Config
{
    /// <summary>When a channel records to the archive.</summary>
    public enum ChannelArchiveModes
    {
        Undefined,
        Constant,
        OnMotion,
        ArchiveBySchedule,

        /// <summary>The same mode under the shorter name the archive features read.</summary>
        BySchedule = ArchiveBySchedule,
        DetectorAndSchedule,
        Manual,
        Nothing
    }
}
