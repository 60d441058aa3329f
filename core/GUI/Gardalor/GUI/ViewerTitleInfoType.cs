namespace Gardalor.GUI
{
    /// <summary>What a viewer's title names: the channel, or the channel with its index.</summary>
    public enum ViewerTitleInfoType
    {
        ChannelName,
        ChannelNameAndIndex
    }
}
