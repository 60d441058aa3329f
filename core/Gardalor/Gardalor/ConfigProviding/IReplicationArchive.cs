namespace Gardalor.ConfigProviding
{
    /// <summary>The archive that replicates a server's channels' archives.</summary>
    public interface IReplicationArchive
    {
    }
}
