namespace Gardalor.Config
{
    /// <summary>What a viewer shows of its channel.</summary>
    public enum ChannelDisplayModes
    {
        Archive
    }
}
