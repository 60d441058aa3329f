namespace Gardalor.Decoders.DecodingSystem
{
    /// <summary>How a frame is decoded: the format whose decoder takes it, with decodings turned off and on.</summary>
    public class DecodingDescriptor
    {
        public DecodingDescriptor(FrameEncodingFormats format, FrameDecodings[] disabledFrameDecodings, FrameDecodings[] enabledFrameDecodings)
        {
            Format = format;
            DisabledFrameDecodings = disabledFrameDecodings;
            EnabledFrameDecodings = enabledFrameDecodings;
        }

        public FrameEncodingFormats Format { get; }

        public FrameDecodings[] DisabledFrameDecodings { get; }

        public FrameDecodings[] EnabledFrameDecodings { get; }
    }
}
