namespace Recar2.Core
{
    /// <summary>A feature a channel carries (such as reconnection), named.</summary>
    internal interface IVideoChannelFeature
    {
        string Name { get; }
    }
}
