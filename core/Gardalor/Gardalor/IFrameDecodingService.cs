namespace Gardalor
{
    /// <summary>Decodes the frames the program receives.</summary>
    public interface IFrameDecodingService
    {
    }
}
