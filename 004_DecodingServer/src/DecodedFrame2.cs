using Gardalor;

/// <summary>
/// A decoded picture: the decoder's output (Data, FrameSize, DisplaySize, PixelFormat), the converted
/// picture (Buffer, Width, Height, PixelFormat), and a picture handed in to be converted (SourceBuffer,
/// SourceSize, SourcePixelFormat, to TargetSize).
/// </summary>
public struct DecodedFrame2
{
    public byte[] Data;
    public Int32Size FrameSize;
    public Int32Size DisplaySize;
    public McPixelFormats PixelFormat;
    public VideoRequiredTypes RequiredTypes;
    public byte[] Buffer;
    public int Width;
    public int Height;
    public byte[] SourceBuffer;
    public Int32Size SourceSize;
    public McPixelFormats SourcePixelFormat;
    public Int32Size TargetSize;
}
