namespace Gardalor.Decoders.Decoders.Video.Common
{
    /// <summary>A frame as the camera or the archive gives it, before decoding.</summary>
    public class EncodedFrame
    {
        public EncodedFrame(IReferencedBytes data)
        {
            Data = data;
        }

        public IReferencedBytes Data { get; }
    }
}
