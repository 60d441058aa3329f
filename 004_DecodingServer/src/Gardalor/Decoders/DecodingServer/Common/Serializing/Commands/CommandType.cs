namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The commands a client gives the decoding server.</summary>
    internal enum CommandType
    {
        KeepAlive,
        Insert,
        Remove
    }
}
