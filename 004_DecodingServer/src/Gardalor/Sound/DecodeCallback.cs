using Gardalor.Decoders.Decoders.Video.Common;

namespace Gardalor.Sound
{
    /// <summary>Decodes a sound frame with the decoder it is handed.</summary>
    public delegate DecodeStatus DecodeCallback(AudioDecoderBase decoder);
}
