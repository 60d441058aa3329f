namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>How a frame source names the frames it gives (FrameLink); Default is by channel and time.</summary>
    public class AddressFormatter
    {
        public static readonly AddressFormatter Default = new AddressFormatter();
    }
}
