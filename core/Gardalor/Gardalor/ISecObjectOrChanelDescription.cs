using System;

namespace Gardalor
{
    /// <summary>A security object or a channel as the editors name it.</summary>
    public interface ISecObjectOrChanelDescription
    {
        Guid Id { get; }

        string Name { get; }
    }
}
