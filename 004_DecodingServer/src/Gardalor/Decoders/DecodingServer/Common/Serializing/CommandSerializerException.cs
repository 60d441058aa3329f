using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>A command or result could not be written or read.</summary>
    [Serializable]
    internal class CommandSerializerException : Exception
    {
        public CommandSerializerException(string message)
            : base(message)
        {
        }

        public CommandSerializerException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
