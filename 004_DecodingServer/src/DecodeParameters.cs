/// <summary>
/// Holds, in readonly fields set once by the constructor, the target size and required video types
/// that FFmpegFrameDecoder passes with each frame to its decoder.
/// </summary>
public class DecodeParameters
{
    public readonly Gardalor.Int32Size Size;

    public readonly Gardalor.RealTimeFrameProviding.VideoRequiredTypes RequiredTypes;

    public DecodeParameters(Gardalor.Int32Size size, Gardalor.RealTimeFrameProviding.VideoRequiredTypes requiredTypes)
    {
        this.Size = size;
        this.RequiredTypes = requiredTypes;
    }
}
