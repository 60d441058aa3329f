using System;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing
{
    /// <summary>A decoded frame could not be read from shared memory.</summary>
    [Serializable]
    internal class DecodedFrameSerializerException : Exception
    {
        public DecodedFrameSerializerException(string message)
            : base(message)
        {
        }

        public DecodedFrameSerializerException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
