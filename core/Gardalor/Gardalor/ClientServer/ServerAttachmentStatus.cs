namespace Gardalor.ClientServer
{
    /// <summary>Whether a server belongs to the system of a storage.</summary>
    public enum ServerAttachmentStatus
    {
        NotAttached,
        Attached
    }
}
