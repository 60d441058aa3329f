namespace Gardalor.ConfigProviding
{
    /// <summary>How the replication archive a server copies its archive to stands.</summary>
    public enum ReplicationArchiveStatus
    {
    }
}
