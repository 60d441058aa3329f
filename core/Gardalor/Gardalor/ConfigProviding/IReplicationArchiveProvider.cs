namespace Gardalor.ConfigProviding
{
    /// <summary>
    /// Gives a channel's analysis the archive that replicates the channel's archive.
    /// </summary>
    public interface IReplicationArchiveProvider
    {
    }
}
