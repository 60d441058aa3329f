namespace Gardalor.Decoders.DecodingSystem
{
    /// <summary>The formats the decoders are registered under (MPEG audio layers II and III share one decoder).</summary>
    public static class DecodingFormatsRegistry
    {
        public static readonly FrameEncodingFormats Mp2 = FrameEncodingFormats.MPEG2;
    }
}
