using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A camera channel as the program runs it: commands to the channel go through its command processor.</summary>
    public class RealTimeCameraChannel
    {
        private readonly CommandProcessor _commandProcessor;

        public RealTimeCameraChannel(Guid channelId, CommandProcessor commandProcessor)
        {
            ChannelId = channelId;
            _commandProcessor = commandProcessor;
        }

        public Guid ChannelId { get; }

        public void ExecCommand(ChannelCommand command, bool useAsyncMode)
        {
            _commandProcessor.ExecCommand(command, useAsyncMode);
        }
    }
}
