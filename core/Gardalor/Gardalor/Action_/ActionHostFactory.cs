using System;

namespace Gardalor.Action_
{
    /// <summary>Makes the host an action of a channel's scenario or scheduled task is initialized with.</summary>
    public static class ActionHostFactory
    {
        /// <summary>The program's common config, as the actions' hosts read it (set at the program's start).</summary>
        public static Config.ICommonConfigReader CommonConfigReader { get; private set; }

        public static void Initialize(Config.ICommonConfigReader commonConfigReader)
        {
            CommonConfigReader = commonConfigReader;
        }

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
