using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>The answer to an insert command: its code, the channel's handle and the size of a decoded frame.</summary>
    internal class InsertCommandResult : CommandResult
    {
        public InsertCommandResult(Guid commandId, int resultCode, int channelHandle, int bufferSize)
            : base(commandId)
        {
            ResultCode = resultCode;
            ChannelHandle = channelHandle;
            BufferSize = bufferSize;
        }

        public int ResultCode { get; }

        public int ChannelHandle { get; }

        public int BufferSize { get; }
    }
}
