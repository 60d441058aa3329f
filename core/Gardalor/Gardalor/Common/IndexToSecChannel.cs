namespace Gardalor.Common
{
    /// <summary>A channel and its index (cell) on a map.</summary>
    public class IndexToSecChannel
    {
        public IndexToSecChannel(int index, Gardalor.Config.SecChannel secChannel)
        {
            Index = index;
            SecChannel = secChannel;
        }

        public int Index { get; }

        public Gardalor.Config.SecChannel SecChannel { get; }
    }
}
