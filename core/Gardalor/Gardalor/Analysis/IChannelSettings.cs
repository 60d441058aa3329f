namespace Gardalor.Analysis
{
    /// <summary>
    /// The channel whose settings a plug-in edits, with the folder (security object) that holds it.
    /// </summary>
    public interface IChannelSettings
    {
        IChannelDescription ChannelSettings { get; }

        ISecObjectDescription HostSettings { get; }
    }
}
