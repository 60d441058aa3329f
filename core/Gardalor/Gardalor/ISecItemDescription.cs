using System;

namespace Gardalor
{
    /// <summary>
    /// An item of the configuration's channels tree: a folder or a channel.
    /// </summary>
    public interface ISecItemDescription : ISecObjectOrChanelDescription
    {
        Guid Id { get; }

        string Name { get; }
    }
}
