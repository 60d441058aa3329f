namespace Recar2.Core
{
    /// <summary>What a channel is for: still images, video with recognition, or video only shown (no settings).</summary>
    public enum ChannelIntend
    {
        Image,
        Video,
        Custom
    }
}
