using System;

namespace Gardalor.Action_
{
    /// <summary>Makes the host an action of a channel's scenario or scheduled task is initialized with.</summary>
    public static class ActionHostFactory
    {
        public static IActionHost Create(Guid channelId)
        {
            return new ActionHost(channelId);
        }

        private class ActionHost : IActionHost
        {
            public ActionHost(Guid channelId)
            {
                ChannelId = channelId;
            }

            public Guid ChannelId { get; }
        }
    }
}
