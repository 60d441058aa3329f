using System;
using System.Collections.Generic;

namespace Gardalor.GUI.Gis.ChannelsSelector
{
    /// <summary>The channels that can be placed on the map and those already on it.</summary>
    public interface IChannelsSelectorController
    {
        IReadOnlyCollection<Guid> ChannelsOnPlan { get; }

        void PlaceOnPlan(Guid channelId);

        void RemoveFromPlan(Guid channelId);
    }
}
