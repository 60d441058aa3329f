namespace Gardalor.Decoders.CodecWrapper
{
    /// <summary>
    /// Makes the decoders of a codec wrapper's codec; a wrapper module registers its factory with the plug-in
    /// host (IInternalPluginHost.RegisterInterfaceRealization) and the program creates it where it decodes.
    /// </summary>
    public interface ICodecWrapperDecoderFabric
    {
        Gardalor.Decoders.Decoders.Video.Common.IVideoDecoder CreateDecoder(McPixelFormats pixelFormat, IppScaleQuality scaleQuality, Int32Size outputSize);
    }
}
